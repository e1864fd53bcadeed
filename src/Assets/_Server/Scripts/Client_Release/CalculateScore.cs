using UnityEngine;

/// <summary>
/// 게임 점수를 계산한다.
/// </summary>
public class CalculateScore
{
    public CalculateScore()
    {

    }

    //총점
    private int total_score;
    public int TotalScore
    {
        get
        {
            return total_score;
        }
    }

    public void Init()
    {
        total_score = 0;
    }

    public void Uninit()
    {
        total_score = 0;
    }

    public void Clear()
    {
        total_score = 0;
    }

    /// <summary>
    /// 기본 점수 산출 공식
    /// 1. 햄버거 완성 시 난이도 * 5점 
    /// 2. 재료 갯수 1개 당 10점
    /// 3. 남은 시간 1초당 5점
    /// </summary>
    /// <param name="count">만든 햄버거 카운트</param>
    /// <param name="material_count">재료 갯수</param>
    /// <param name="remain_time">남은 시간</param>
    public void PlusScore(int count, int material_count, float remain_time)
    {
        // Difficulty is looked up by how many burgers have been made.
        int game_diff = DataManager.Singleton.RecipeData.GetDifficulty(count);
        int burger_score = game_diff * 5;

        int mat_score = material_count * 10;

        // Time goes to hundredths, is truncated, then 5% is kept. 3.47 s gives 347, then 17.35,
        // then 17 points, about 5 per second.
        int remain_score = (int)(remain_time * 100.0f);
        float time_score = remain_score * 0.05f;
        

        // Difficulty 2, four materials and 3.47 s give 10 + 40 + 17 = 67.
        int score =  burger_score + mat_score + (int)time_score;
        total_score += score;

        GameUtil.DebugLog(
            string.Format("count : {0} / game_diff : {1} / burger_score : {2}\nmat_count : {3} / mat_score {4}\n remain_time : {5} / time_score : {6}\nscore : {7} / total_score : {8}",
            count, game_diff, burger_score, material_count, mat_score, remain_time, time_score, score, total_score));
    }

    public void PlusFeverScore(int param_diff)
    {
        int game_diff = param_diff;
        int burger_score = game_diff * 5;
        // A fever burger adds a flat 200 plus 5 per difficulty, so difficulty 3 adds 215.
        int fever_score = 200;
        int score =  burger_score + fever_score;
        total_score += score;

        GameUtil.DebugLog(
            string.Format("game_diff : {0} / burger_score : {1} / fever_score : {2}",
            game_diff, burger_score, score));
    }
}
