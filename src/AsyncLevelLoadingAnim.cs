/*
 * Keeps a loading wheel alive across scene loads; showme spins it while fading it in, and hideme
 * hides it.
 */
using UnityEngine;

public class AsyncLevelLoadingAnim : MonoBehaviour
{
    public GameObject wheel;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {

    }
    public void showme()
    {
        wheel.SetActive(true);

        // iTween multiplies z by 360, so this is seven full turns over five seconds.
        iTween.RotateBy(wheel, iTween.Hash("z", 7, "time", 5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
        // The alpha is set to 0 at once, then faded to 1 over one second.
        iTween.FadeTo(wheel, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(wheel, iTween.Hash("alpha", 1f, "time", 1));
    }
    public void hideme()
    {
        wheel.SetActive(false);   
    }

    void hidemeNow()
    {
        wheel.SetActive(false);
    }
	
}
