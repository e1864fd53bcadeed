/*
 * Scene root behaviour. Awake publishes this instance and a new ButtonManager through static
 * properties, Start opens the Logo page, and each Update advances PageManager and passes the back
 * key to EscapeManager.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    static GameManager singleton = null;
    public static GameManager Singleton
    {
        get { return singleton; }
    }

    static ButtonManager btn_manager = null;
    public static ButtonManager BtnManager
    {
        get { return btn_manager; }
    }

    void Awake()
    {
        singleton = this;
        // A second Awake would replace the ButtonManager and lose the handlers registered with it.
        btn_manager = new ButtonManager();
    }

    void Start()
    {
        PageManager.Singleton.ChangePage(Enums.Page.Logo);
    }

    void Update()
    {
        PageManager.Singleton.Update();

        // 뒤로 가기 키
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            EscapeManager.instance.OnEscape();
        }
    }

    // 모든 버튼의 EventDelegate 가 부른다
    public void OnClick(GameObject p_sender)
    {
        btn_manager.OnClick(p_sender);
    }
}
