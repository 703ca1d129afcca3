using UnityEngine;


/// <summary>
/// OpenUrlYouTube must stay public so a button's OnClick can call it.
/// </summary>
public class ButtonYouTube : MonoBehaviour
{
    /// <summary>
    /// Attach to the button in the scene.
    /// </summary>
    public void OpenUrlYouTube()
    {
        //Create the url for the youtube channel
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID?sub_confirmation=1");
    }
}
