/*
 * Fades a full-screen UI image. While sceneStarting is set, Update fades the image toward
 * transparent and hides it once it is nearly clear. While goBlack is set, Update fades the image
 * toward opaque white and loads a scene once it is nearly opaque. Other scripts start the exit by
 * setting goBlack, which is checked every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class screenFader : MonoBehaviour {

    public Image FadeImg;
    public float fadeSpeed;
    public bool sceneStarting = true;
    public bool goBlack = false;
    public string CenaQueVai;
    public bool bossLevel;

    /// <summary>
    /// Scales the image by the screen size in pixels so that it covers the whole view.
    /// </summary>
    void Awake (){
        FadeImg.rectTransform.localScale = new Vector2(Screen.width, Screen.height);
    }

    //Choice the beginning, or the end of the screen. 
    void Update()
    {
        if (sceneStarting)
        StartScene();

            //GoBlack = Fade out and load the next scene. 
            if (goBlack) 
            {
                EndScene(CenaQueVai);
            }//End If
    }

    //The scene increase light when scene go start. 
    void FadeToClear(){
        //Coloring screen to clear. 
        FadeImg.color = Color.Lerp(FadeImg.color, Color.clear, fadeSpeed * Time.deltaTime);

    }//End voidFade Clear

    //The screen fade white when scene go finish. 
    void FadeToBlack(){
            //Coloring screen to white. 
            FadeImg.color = Color.Lerp(FadeImg.color, new Color(1,1,1,1), fadeSpeed * Time.deltaTime);
    }//End void Fade Black

    /// <summary>
    /// Each frame alpha moves fadeSpeed × deltaTime of the remaining way to zero, so it never
    /// reaches zero by itself and the 0.05 cut-off ends the fade. With fadeSpeed 1.5 at 60 fps,
    /// each frame keeps 97.5% of alpha, so a fade from 1 takes about 118 frames (2 s).
    /// </summary>
    void StartScene (){

        //Fade the texture to clear. (During the start) 
        FadeToClear();

        //Show the fade image.
        FadeImg.enabled = true;

        //If the texture already clear. 
        if (FadeImg.color.a <= 0.05f)
        {

            //Turn the image invisible. 
            FadeImg.color = Color.clear;

            //Hide the fade image. 
            FadeImg.enabled = false;

            //Scene is not start
            sceneStarting = false;

        }//End if;
    }//End void start scene. 

    /// <summary>
    /// One call advances the fade by one frame only. The fade finishes because Update calls this
    /// every frame while goBlack is true.
    /// </summary>
    public void EndScene(string SceneName) 
    {

        //Show the fade image. 
        FadeImg.enabled = true;

        //Start fade.
        FadeToBlack();

        //If the screen is almost opaque. 
            if (FadeImg.color.a >= 0.95f)
            {
                // Clearing the flag stops Update from calling this again, so the load is requested
                // once.
                goBlack = false; 
                // A boss level always loads the scene named gameOver and ignores the name passed
                // in.
                if(bossLevel == true)
                    {
                        Application.LoadLevel("gameOver");
                    }else{
                        Application.LoadLevel(SceneName);
                    }
            }
    }//End EndScene

}//End Class
