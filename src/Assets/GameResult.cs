/*
 * Shows the end-of-game result screen and lets the player share it as an image. Init finds
 * Panel_Result and its children, hides the panel and sends clicks from all three buttons to
 * OnClick. Active shows the panel and calls Draw. Draw reads the score, the burger count and the
 * best-score flag from DataManager. It then calls GetDrawCount, which also swaps the share
 * background texture, to decide how many of the eleven tower pieces to show. Sharing runs as a
 * coroutine on GameManager, since this class is not a MonoBehaviour. Init must run before Active,
 * Draw or a share, because they all use the transforms it finds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameResult : IPage
{
    //정의
    Transform trsf_result;
    /// <summary>
    /// Holds the children "Burgers (1)" to "Burgers (11)". Index i is shown when i + 1 is at most
    /// the count from GetDrawCount.
    /// </summary>
    Transform[] arr_trsf_burger_tower;
    Transform trsf_box;
    Transform trsf_lbl;
    Transform trsf_best;
    UITexture txur_share;
    UILabel lbl_score;
    UILabel lbl_count;

    BaseButton btn_ok;
    BaseButton btn_retry;
    BaseButton btn_share;
    
    public void Init()
    {
        //초기화
        trsf_result = GameObject.Find("UI Root/Pages/Panel_Result").transform;
        trsf_result.gameObject.SetActive(false);

        btn_ok = new BaseButton();
        btn_ok.Init(trsf_result.Find("Button_OK"), OnClick);
        btn_ok.RegisterEscapeEvent();

        btn_retry = new BaseButton();
        btn_retry.Init(trsf_result.Find("Button_Retry"), OnClick);
        btn_retry.RegisterEscapeEvent();

        btn_share = new BaseButton();
        btn_share.Init(trsf_result.Find("Button_Share"), OnClick);
        btn_share.RegisterEscapeEvent();


        // This count must match the number of "Burgers (n)" children. A missing child makes Find
        // return null, and the SetActive call below then throws.
        int burger_count = 11;
        arr_trsf_burger_tower = new Transform[burger_count];
        for (int idx = 0; idx < arr_trsf_burger_tower.Length; idx++)
        {
            string str_path = string.Format("Screen/Burgers/Burgers ({0})", (idx + 1));
            arr_trsf_burger_tower[idx] = trsf_result.Find(str_path);
            arr_trsf_burger_tower[idx].gameObject.SetActive(false);
        }
        trsf_box = trsf_result.Find("Screen/Score_Box");
        trsf_lbl = trsf_result.Find("Screen/Label");
        trsf_best = trsf_box.Find("Icon_Best");

        txur_share = trsf_result.Find("Screen/Texture").GetComponent<UITexture>();
        lbl_score = trsf_box.Find("Label_Score").GetComponent<UILabel>();
        lbl_count = trsf_result.Find("Screen/Burgers/Label_Count").GetComponent<UILabel>();
        
    }
    public void Uninit()
    {
        txur_share = null;
        lbl_score = null;
        lbl_count = null;
        if (btn_ok != null)
        {
            btn_ok.Uninit();
        }
        btn_ok = null;
        if (btn_retry != null)
        {
            btn_retry.Uninit();
        }
        btn_retry = null;
        if (btn_share != null)
        {
            btn_share.Uninit();
        }
        btn_share = null;
        trsf_box = null;
        arr_trsf_burger_tower = null;
        trsf_result = null;
        trsf_best = null;
    }

    // 전환
    public void Active()
    {
        trsf_result.gameObject.SetActive(true);

        Draw();
    }

    public void Deactive()
    {
        trsf_result.gameObject.SetActive(false);

        // Clears the flag on leaving, so the best icon shows on a later visit only if a new game
        // sets it again.
        DataManager.Singleton.GameData.isBestScore = false; //초기화
    }

    //동작
    public void OnClick(BaseButton sender, CustomEventArgs args)
    {
        if (sender == btn_ok)
        {
            // 메인페이지로 가기
            PageManager.Singleton.ChangePage(Enums.Page.Main);
        }
        else if (sender == btn_share)
        {
            // 공유하기
            GameManager.Singleton.StartCoroutine(GameResultShare());
        }
        else if (sender == btn_retry)
        {
            // 다시하기
            PageManager.Singleton.ChangePage(Enums.Page.Game);
        }
    }

    //갱신
    public void Update()
    {

    }

    //그리기
    public void Draw()
    {
        trsf_best.gameObject.SetActive(DataManager.Singleton.GameData.isBestScore);
        
        lbl_count.text = string.Format("{0:N0}", DataManager.Singleton.GameData.burgerCount);
        lbl_score.text = string.Format("{0:N0}", DataManager.Singleton.GameData.curScore);

        // Ranges from 0 to 11 and also sets txur_share's texture as a side effect.
        int idxCnt = GetDrawCount(DataManager.Singleton.GameData.burgerCount);

        for (int i = 0; i < arr_trsf_burger_tower.Length; i++)
        {
            // Pieces below the top one are just shown. The top piece (i + 1 == idxCnt) also moves
            // the score box to its height and puts the count label 51 units below it. For idxCnt
            // 4, pieces 0 to 3 show and the box lines up with piece 3.
            if (i + 1 < idxCnt)
            {                
                arr_trsf_burger_tower[i].gameObject.SetActive(true);
            }
            else if (i + 1 == idxCnt)
            {
                arr_trsf_burger_tower[i].gameObject.SetActive(true);
                trsf_box.localPosition = new Vector3(trsf_box.localPosition.x, arr_trsf_burger_tower[i].localPosition.y, trsf_box.localPosition.z);
                lbl_count.transform.localPosition = new Vector3(arr_trsf_burger_tower[i].localPosition.x, arr_trsf_burger_tower[i].localPosition.y - 51f, 0f);
            }
            else
            {
                arr_trsf_burger_tower[i].gameObject.SetActive(false);
            }
        }

        // With a count of 0 no piece is the top, so the box and count label are hidden instead of
        // left at an old position.
        if (idxCnt == 0)
        {
            trsf_box.gameObject.SetActive(false);
            lbl_count.gameObject.SetActive(false);
        }
        else
        {
            trsf_box.gameObject.SetActive(true);
            lbl_count.gameObject.SetActive(true);
        }


    }

    /// <summary>
    /// Picks a tier from the burger count and loads that tier's "share/share_0N" texture into
    /// txur_share. It divides the count by the tier's upper bound and returns ceil(ratio × 11). For
    /// example, 30 falls in tier 2, so 30/49 ≈ 0.612, × 11 ≈ 6.73, which rounds up to 7 pieces. A
    /// count of 19 gives 11, but 20 starts the next tier at 20/49 × 11 ≈ 4.49, which gives 5, so
    /// the tower drops back at each tier. Counts of 700 and above are capped at ratio 1.
    /// </summary>
    int GetDrawCount(int param_count)
    {
        float ratio = 0;
        string path_format = "share/share_{0:D2}";
        if (param_count == 0)
        {
            path_format = string.Format(path_format, 0);
        }
        else if (param_count >= 1 && param_count < 20)
        {
            path_format = string.Format(path_format, 1);
            ratio = param_count / 19f;
        }
        else if (param_count >= 20 && param_count < 50)
        {
            path_format = string.Format(path_format, 2);
            ratio = param_count / 49f;
        }
        else if (param_count >= 50 && param_count < 100)
        {
            path_format = string.Format(path_format, 3);
            ratio = param_count / 99f;
        }
        else if (param_count >= 100 && param_count < 200)
        {
            path_format = string.Format(path_format, 4);
            ratio = param_count / 199f;
        }
        else if (param_count >= 200 && param_count < 351)
        {
            path_format = string.Format(path_format, 5);
            ratio = param_count / 350f;
        }
        else if (param_count >= 351 && param_count < 700)
        {
            path_format = string.Format(path_format, 6);
            ratio = param_count / 699f;
        }
        else if (param_count >= 700)
        {
            path_format = string.Format(path_format, 7);
            ratio = Mathf.Min(param_count / 700f, 1f);
        }

        Texture tex = Resources.Load(path_format, typeof(Texture)) as Texture;
        txur_share.mainTexture = tex;

        // Rounds up, so any count above zero shows at least one piece.
        int index = Mathf.CeilToInt(ratio * (arr_trsf_burger_tower.Length));
        return index;
    }

    IEnumerator GameResultShare()
    {
        trsf_lbl.gameObject.SetActive(true);
        // Waits until the frame with the label made visible has been rendered before capturing the
        // screen.
        yield return new WaitForEndOfFrame();

        float w_ratio = Screen.width / 1080f;
        float h_ratio = Screen.height / 1920f;
        // Scales from the 1080×1920 layout using the smaller axis ratio. On a 1080×2340 screen the
        // ratios are 1 and about 1.22, so 1 is used.
        float ratio = w_ratio < h_ratio ? w_ratio : h_ratio;

        // Adds the texture's scaled x,y drawing offsets to the screen centre to get the capture
        // corner. The region is taken as centred, so width and height are the screen size minus
        // the margin on both sides.
        float x = (Screen.width / 2f) + (txur_share.drawingDimensions.x * ratio);
        float y = (Screen.height / 2f) + (txur_share.drawingDimensions.y * ratio);
        float w = Screen.width - (x * 2);
        float h = Screen.height - (y * 2);

        // Then shifts the capture up or down by half the texture's scaled local y offset.
        y += txur_share.transform.localPosition.y * ratio / 2;

        Texture2D tex = GameUtil.ScreenShotTex((int)w, (int)h, x, y, w, h);
        MobileNative.ShareImage(tex, "BurgerStack");

        // Keeps the label visible until one more frame has ended before hiding it again.
        yield return new WaitForEndOfFrame();
        trsf_lbl.gameObject.SetActive(false);
    }


}
