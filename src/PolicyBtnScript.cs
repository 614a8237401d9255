/*
 * Opens the privacy policy page in the browser on a button click.
 */
using UnityEngine;
using GssAdSdk;
public class PolicyBtnScript : MonoBehaviour
{
    public void BtnClicked () 
    {
        Application.OpenURL("http://www.studio.example/privacy.html");
    }
}
