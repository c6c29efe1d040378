// Stand-in for Windows Media Player (WMPLib), a device that is not rebuilt here.
// It holds only what Game.cs calls on Windows; it plays nothing.
namespace WMPLib {
    public interface WindowsMediaPlayer {
        string URL { get; set; }
        Controls controls { get; }
        Settings settings { get; }
    }

    public class Controls {
        public void play() {
        }

        public void stop() {
        }
    }

    public class Settings {
        public void setMode(string mode, bool value) {
        }
    }

    public class WindowsMediaPlayerClass : WindowsMediaPlayer {
        public string URL { get; set; }
        public Controls controls { get; } = new Controls();
        public Settings settings { get; } = new Settings();
    }
}
