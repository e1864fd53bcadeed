// Stand-in for MobileNative, the phone's share sheet (a device): it prints what would be shared.
using System;
using UnityEngine;

public static class MobileNative
{
    public static void ShareImage(Texture2D p_texture, string p_title)
    {
        Console.WriteLine(string.Format("[Share] {0} {1}x{2}", p_title, p_texture.width, p_texture.height));
    }
}
