// Stand-in for the rewarded-video ad service. The ad network is not here: the ad counts as watched at
// once, so ShowRewardAd frees clicks and presses the reward button ADwancheng, a child of this object,
// whose handler grants the reward. It decides nothing else.
using UnityEngine;

public class ADManager : MonoBehaviour
{
    public static ADManager instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowRewardAd()
    {
        MyGameManager.instance.isClick = false;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name == "ADwancheng")
            {
                Host.Click(transform.GetChild(i).gameObject);
            }
        }
    }
}
