// The start does the host's part: it builds the scene, then runs one frame for each line of
// standard input, whose words are key names, and prints what the scene shows after it.
using System;
using System.Collections.Generic;
using UnityEngine;

Scene scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null)
{
    List<KeyCode> keys = new List<KeyCode>();
    foreach (string word in line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
    {
        string name = Array.Find(Enum.GetNames<KeyCode>(), n => string.Equals(n, word, StringComparison.OrdinalIgnoreCase));
        if (name == null)
        {
            Console.WriteLine("not a key: " + word);
        }
        else
        {
            keys.Add(Enum.Parse<KeyCode>(name));
        }
    }
    scene.frame(keys.ToArray());
    Console.WriteLine(scene.describe());
}
