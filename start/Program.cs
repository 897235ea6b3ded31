// The start: builds the scene and runs the player loop on typed commands from standard input,
// until the input ends or the game quits.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Scene.Build();
        string line;
        while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Commands.Run(line);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("bad command: " + line);
            }
        }
        //退出时和引擎一样: 保存PlayerPrefs, 销毁所有物体
        PlayerPrefs.Save();
        foreach (GameObject g in PlayerLoop.Objects.Where(o => o.transform.parent == null).ToList())
            Object.DestroyImmediate(g);
    }
}
