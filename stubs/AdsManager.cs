// Stand-in for the ad service (AdsManager): not rebuilt. It prints what it would show; a reward ad plays to
// its end at once. It never removes ads: that is a purchase, and no stand-in makes one.
using System;

public class AdsManager
{
    static AdsManager m_instance = null;

    public Action on_reward_ad_finished;
    public Action on_video_ad_finished;

    public static AdsManager instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new AdsManager();
            return m_instance;
        }
    }

    public void SetBanner(bool p_show)
    {
        Console.WriteLine(p_show ? "[Ads] banner shown" : "[Ads] banner hidden");
    }

    // "continue" 는 보상 광고, "exit" 는 동영상 광고 콜백
    public void ShowRewardAd(string p_placement)
    {
        Console.WriteLine("[Ads] reward ad played: " + p_placement);
        if (p_placement == "continue" && on_reward_ad_finished != null)
            on_reward_ad_finished();
        else if (p_placement == "exit" && on_video_ad_finished != null)
            on_video_ad_finished();
    }
}
