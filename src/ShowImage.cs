/*
 * Shows a full-screen promotional image when GameManager has one ready, or falls back to a video
 * ad when it does not. The promo slides in over a darkening overlay and pauses the game once it
 * arrives. Either button un-pauses, fades the overlay and slides the image away, and the install
 * button also opens GameManager's link.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class ShowImage : MonoBehaviour
{
    public GameObject imageToDisplay;
    [HideInInspector]
    public string mygamelink;
    public Image blackTexture;
    public void showimage()
    {
        // The store page of this app, built from its bundle identifier, so the promo is never
        // shown for the app itself.
        mygamelink = "https://play.google.com/store/apps/details?id=" + Application.identifier;
        Debug.Log("inside the function" + mygamelink);
        // All four conditions must hold: the flag string is exactly "true", a link and a texture
        // exist, and the link points somewhere other than this app.
        if (GameManager.Instance.boolyesno == "true" && GameManager.Instance.link != null && GameManager.Instance.texture != null && mygamelink != GameManager.Instance.link)
        {
            // The sprite covers the whole texture, with its pivot at the bottom-left corner.
            imageToDisplay.GetComponent<Image>().sprite = Sprite.Create(GameManager.Instance.texture, new Rect(0, 0, GameManager.Instance.texture.width, GameManager.Instance.texture.height), new Vector2(0, 0));
            blackTexture.DOColor(new Color(0f, 0f, 0f, .5f), 1);
            // Enabling raycasts on the half-transparent overlay blocks clicks on the UI behind it
            // while the promo is up.
            blackTexture.GetComponent<Image>().raycastTarget = true;
            imageToDisplay.transform.DOLocalMoveX(0, 0.7f).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                Analytics.LogEvent("The People Who see Ad", "Dialog Appearance", 1f);
                // The game pauses only after the slide-in has finished; pausing earlier would
                // freeze the tween, since DOTween uses scaled time by default.
                Time.timeScale = 0f;
            });

        }
        else
        {
            Analytics.LogEvent("Ad is not come", "Ad is not come", 1f);
            // Shows nothing if the "video" placement is not ready.
            TsAdsManager.ShowUnityAd();
            blackTexture.GetComponent<Image>().raycastTarget = false;
        }
    }

    public void crossbutton()
    {
        // Time scale is restored first so the closing tweens below can run.
        Time.timeScale = 1f;
        Analytics.LogEvent("The People Who Press Cross Button", "Cross Button Press", 1f);
        blackTexture.DOColor(new Color(0f, 0f, 0f, 0), 1);
        // The image is moved far off-screen, and overlay raycasts are turned off only after it has
        // gone.
        imageToDisplay.transform.DOLocalMove(new Vector3(-11112.95f, -1.66f, 1f), 0.7f).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            blackTexture.GetComponent<Image>().raycastTarget = false;
        });

    }

    public void adLinkbutton()
    {
        Time.timeScale = 1f;
        Analytics.LogEvent("The People Who Press Install Button", "Cross Button Press", 1f);
        blackTexture.DOColor(new Color(0f, 0f, 0f, 0), 1);
        imageToDisplay.transform.DOLocalMove(new Vector3(-11112.95f, -1.66f, 1f), 0.7f).SetDelay(0.2f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            blackTexture.GetComponent<Image>().raycastTarget = false;
        });
        Application.OpenURL(GameManager.Instance.link);
    }
}
