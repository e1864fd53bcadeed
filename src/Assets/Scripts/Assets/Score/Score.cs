/*
 * Shows the score on a child Label; Draw formats it with group separators and no decimals, e.g.
 * 1234 as 1,234.
 */
using UnityEngine;

public class Score
{
    UILabel lbl_score;

    public Score()
    {
    }

    public void Init(Transform trsf_score_param)
    {
        lbl_score = trsf_score_param.Find("Label").GetComponent<UILabel>();
    }

    public void Uninit()
    {
        lbl_score = null;
    }

    public void Draw(int score)
    {
        lbl_score.text = string.Format("{0:N0}", score);
    }
}
