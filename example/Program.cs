// The start: plays Unity's part for the game's two scenes. It builds the scene named by its argument (Game
// when there is none), runs the frames, passes on the touches read from standard input and prints what
// is on screen.
using System;
using System.Globalization;
using UnityEngine;

Screen.width = 1280;
Screen.height = 720;
Host.register("Menu", () => new GameObject("MenuLogic").AddComponent<MenuLogic>());
Host.register("Game", () => new GameObject("GameLogic").AddComponent<GameLogic>());
Host.load(args.Length > 0 ? args[0] : "Game");
run(1f);
show("start");

string line;
while ((line = Console.ReadLine()) != null){
  string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
  float[] numbers = Array.ConvertAll(words[1..], word => float.Parse(word, CultureInfo.InvariantCulture));
  switch (words[0]){
    case "tap":
      Host.press(numbers[0], numbers[1]);
      Host.release(numbers[0], numbers[1]);
      break;
    case "press":
      Host.press(numbers[0], numbers[1]);
      break;
    case "release":
      Host.release(numbers[0], numbers[1]);
      break;
    case "wait":
      run(numbers[0]);
      break;
  }
  run(1f / 30f);
  show(line);
}

// Runs the frames of the given seconds, 30 a second.
void run(float seconds){
  for (int frame = 0; frame < Math.Round(seconds * 30f); ++frame){
    Host.frame(1f / 30f);
  }
}

// Prints each visible sprite and text, one a line, under the input line that led to them.
void show(string after){
  Console.WriteLine("-- after " + after);
  foreach (UIToolkit toolkit in Host.components<UIToolkit>()){
    foreach (string drawn in toolkit.describe()){
      Console.WriteLine(drawn);
    }
  }
}
