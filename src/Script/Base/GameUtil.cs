/*
 * Static helpers: a Debug.Log wrapper, the sprite name of each burger material, and a screen
 * capture into a new texture.
 */
using UnityEngine;

public class GameUtil
{
    public static void DebugLog(string p_log)
    {
        Debug.Log(p_log);
    }

    // 버거에 쌓이는 재료 스프라이트
    public static string GetMaterialSpriteName(Enums.Mat p_mat)
    {
        switch (p_mat)
        {
            case Enums.Mat.Bread:
                return "bread";
            case Enums.Mat.Cheese:
                return "cheese";
            case Enums.Mat.Laitue:
                return "laitue";
            case Enums.Mat.Onion:
                return "onion";
            case Enums.Mat.Patty:
                return "patty";
            case Enums.Mat.Tomato:
                return "tomato";
            default:
                // Enums.Mat.End, and any cast value outside the enum, give an empty string.
                return string.Empty;
        }
    }

    // 화면의 (x, y, w, h) 영역을 읽은 텍스쳐
    public static Texture2D ScreenShotTex(int p_width, int p_height, float p_x, float p_y, float p_w, float p_h)
    {
        Texture2D tex = new Texture2D(p_width, p_height);
        // Copies the given screen rectangle into the texture starting at its corner (0, 0). Apply
        // then uploads the changed pixels.
        tex.ReadPixels(new Rect(p_x, p_y, p_w, p_h), 0, 0);
        tex.Apply();
        return tex;
    }
}
