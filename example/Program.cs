using System;
using UnityEngine;

// 게임을 시작하고 표준 입력의 명령을 실행한다 (입력이 끝나거나 게임이 종료될 때까지)
public class Program
{
    public static void Main()
    {
        GameHost host = new GameHost(Console.Out);
        host.Load();

        string line;
        while (EngineHost.hasQuit == false && (line = Console.ReadLine()) != null)
        {
            host.Run(line);
        }
    }
}
