/*
 * Starts the game by detecting the platform, resetting and loading settings, setting up a console
 * of the chosen height and then running the main loop. A Task started once runs input.Update with
 * the mode read when it begins, while the main thread repeatedly processes input, clears the
 * screen buffer, draws and renders until GameState.mode becomes MODE_EXIT. Game is created inside
 * the platform setup methods, so setup must finish before the loop uses it.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.InteropServices;

namespace Startron {
  class Program {
    private static Input input;
    private static Game game;
    private static Task inputThread;

    static void Main (string[] arguments) {
      ProgramUtil.isWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
      InitialisationUtil.ResetSettings();
      ReadUtil.LoadConfig();
      // Ctrl+C is read as ordinary input instead of stopping the process, so the loop decides when
      // to exit.
      Console.TreatControlCAsInput = true;
      if (ProgramUtil.isWindows) {
        SetupWindows();
      } else {
        SetupLinux();
      }
      input = new Input();
      // GameState.mode is read once, when the task starts running.
      inputThread = new Task(() => {
        input.Update(GameState.mode);
      });
      inputThread.Start();
      DrawUtil.CreateScreen(GameState.screenWidth, GameState.screenHeight);
      while (GameState.mode != Constant.MODE_EXIT) {
        game.Process(input);
        DrawUtil.ClearScreenBuffer();
        game.Draw();
        DrawUtil.Render();
      }
      // LinuxConsole.End runs only when not on Windows, before the process exits with code 0.
      if (!ProgramUtil.isWindows) {
        LinuxConsole.End();
      }
      Environment.Exit(0);
    }
    private static void SetupWindows() {
      try {
        WindowsConsole.SetupConsole(GameState.text.GetText("title"), Constant.SCREEN_WIDTH, GameState.squished ? Constant.SCREEN_HEIGHT_MIN : Constant.SCREEN_HEIGHT_MAX, Constant.SCREEN_X, Constant.SCREEN_Y);
        game = new Game(Constant.SCREEN_WIDTH, GameState.squished ? Constant.SCREEN_HEIGHT_MIN : Constant.SCREEN_HEIGHT_MAX);
      } catch (Exception) {
        GameState.squished = true;
        WindowsConsole.SetupConsole(GameState.text.GetText("title"), Constant.SCREEN_WIDTH, GameState.squished ? Constant.SCREEN_HEIGHT_MIN : Constant.SCREEN_HEIGHT_MAX, Constant.SCREEN_X, Constant.SCREEN_Y);
        game = new Game(Constant.SCREEN_WIDTH, GameState.squished ? Constant.SCREEN_HEIGHT_MIN : Constant.SCREEN_HEIGHT_MAX);
      }
    }
    private static void SetupLinux() {
      try {
        LinuxConsole.SetupConsole(Constant.SCREEN_WIDTH, GameState.squished ? Constant.SCREEN_HEIGHT_MIN : Constant.SCREEN_HEIGHT_MAX);
        game = new Game(Constant.SCREEN_WIDTH, GameState.squished ? Constant.SCREEN_HEIGHT_MIN : Constant.SCREEN_HEIGHT_MAX);
      } catch (Exception) {
        GameState.squished = true;
        LinuxConsole.SetupConsole(Constant.SCREEN_WIDTH, GameState.squished ? Constant.SCREEN_HEIGHT_MIN : Constant.SCREEN_HEIGHT_MAX);
        game = new Game(Constant.SCREEN_WIDTH, GameState.squished ? Constant.SCREEN_HEIGHT_MIN : Constant.SCREEN_HEIGHT_MAX);
      }
    }
  }
}
