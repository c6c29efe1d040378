/*
 * Runs one pass of a console game per call. The constructor stores the screen geometry in the
 * static GameState, generates clouds, creates two media players on Windows and loads images.
 * Process then sends input to the handler for the current mode, perspective and location, and Draw
 * sends rendering through the same routes. Handlers pass state to each other through GameState
 * fields rather than return values. After each pass, Process stores whether any key flag was set
 * in GameState.keyLock and then clears the Input; the key checks shown here use keyLock to ignore
 * a key that was also seen on the pass before.
 */
using System;
using System.Threading.Tasks;
using Media = WMPLib.WindowsMediaPlayer;
using WMPLib;

namespace Startron
{
    class Game
    {
        /// <summary>
        /// Millisecond timestamps of the last flash toggle, message countdown step and autosave.
        /// They are static, so every Game instance shares them. The first two start at zero, so
        /// their first check compares the clock against the tick length alone.
        /// </summary>
        static long lastFlashTime = 0;
        static long lastMessageUpdate = 0;
        static long lastAutosaveUpdate = 0;
        /// <summary>
        /// Created only on Windows and left null elsewhere; each use below sits behind a
        /// ProgramUtil.isWindows check.
        /// </summary>
        readonly Media musicIntro;
        readonly Media musicGame;

        public Game(short screenWidth, short screenHeight)
        {
            // Set to the current clock here, so the first autosave waits a full interval after the
            // Game is created.
            lastAutosaveUpdate = ProgramUtil.GetMillis();
            GameState.screenWidth = screenWidth;
            GameState.screenHeight = screenHeight;
            // Integer division truncates: a width of 81 gives midScreenX 40 and halfMidScreenX 20.
            // The casts are needed because the division yields int.
            GameState.midScreenX = (short) (GameState.screenWidth / 2);
            GameState.midScreenY = (short) (GameState.screenHeight / 2);
            GameState.halfMidScreenX = (short) (GameState.midScreenX / 2);
            GameState.halfMidScreenY = (short) (GameState.midScreenY / 2);
            InitialisationUtil.GenerateClouds(GameState.screenWidth, GameState.screenHeight);

            if (ProgramUtil.isWindows)
            {
                // Setting URL can start playback under the player's default autoStart setting, so
                // each player is stopped at once; Process or ProcessMusic starts it later.
                musicIntro = new WindowsMediaPlayerClass {URL = Constant.RESOURCE_PATH + Constant.MUSIC_INTRO_NAME + Constant.FILE_EXTENSION_MUSIC};
                musicIntro.controls.stop();
                musicGame = new WindowsMediaPlayerClass {URL = Constant.RESOURCE_PATH + Constant.MUSIC_GAME_NAME + Constant.FILE_EXTENSION_MUSIC};
                musicGame.controls.stop();
            }

            // load image data
            Image.Load();
        }

        /// <summary>
        /// Advances one pass for the current GameState.mode. Music calls are wrapped in empty
        /// catches so that a media failure never interrupts input handling.
        /// </summary>
        public void Process(Input input)
        {
            switch(GameState.mode)
            {
                case Constant.MODE_INTRO:
                    // Play is requested on every intro pass rather than once, and any exception
                    // from the player is discarded.
                    if (ProgramUtil.isWindows)
                    {
                        try
                        {
                            musicIntro.controls.play();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    IntroProcessing.Process(input);
                    break;

                case Constant.MODE_CREDITS:
                    CreditsProcessing.Process(input);
                    break;

                case Constant.MODE_MENU:
                    // Moving from the intro to the menu stops the intro music here; the game track
                    // then follows the player's on/off choice through ProcessMusic.
                    if (ProgramUtil.isWindows)
                    {
                        try
                        {
                            musicIntro.controls.stop();
                        }
                        catch (Exception)
                        {
                        }

                        ProcessMusic(input, musicGame);
                    }
                    MenuProcessing.Process(input);
                    break;

                case Constant.MODE_GAME:
                    if (ProgramUtil.isWindows)
                    {
                        ProcessMusic(input, musicGame);
                    }

                    // This break leaves only the mode switch, so the keyLock capture and
                    // input.Reset below still run. Keys pressed during a save are discarded, not
                    // queued.
                    if (WriteUtil.saveThread != null && WriteUtil.saveThread.Status == TaskStatus.Running)
                        break; // don't process the game while saving

                    // Exit, log toggling, timers and autosave run before the view handlers, so
                    // those handlers see this pass's updated state, such as the log-open flag.
                    ProcessGeneralGameplay(input);

                    // A perspective handler and a location handler both run on every pass; the
                    // perspective only picks which handler of the first group gets the input.
                    switch (GameState.perspective)
                    {
                        case Constant.PERS_BRIDGE:
                            BridgeProcessing.Process(input);
                            break;
                        case Constant.PERS_CARGO_BAY:
                            CargoBayProcessing.Process(input);
                            break;
                        case Constant.PERS_ENGINEERING:
                            EngineeringProcessing.Process(input);
                            break;
                        case Constant.PERS_STATION:
                            StationProcessing.Process(input);
                            break;
                        case Constant.PERS_READYROOM:
                            ReadyroomProcessing.Process(input);
                            break;
                        default:
                            OverviewProcessing.Process(input);
                            break;
                    }

                    switch (GameState.location)
                    {
                        case Constant.LOC_SYSTEM:
                            SystemProcessing.Process(input);
                            break;
                        case Constant.LOC_BODY:
                            BodyProcessing.Process(input);
                            break;
                        default:
                            CosmosProcessing.Process(input);
                            break;
                    }
                        
                    // Overlay handlers run last, after the scene handlers have used the same
                    // input.
                    if (GameState.transmissionsOpen)
                    {
                        TransmissionsProcessing.Process(input);
                    }

                    if (GameState.captainsLogOpen)
                    {
                        CaptainsLogProcessing.Process(input);
                    }
                    break;
            }

            // lock keys if a key is pressed
            GameState.keyLock = input.GetKeyLock();

            // Reset clears the flags only after keyLock has been captured from them. Example:
            // holding M across two passes toggles music on the first pass; on the second, keyLock
            // is still true from the first, so the toggle is skipped.
            input.Reset();
        }

        /// <summary>
        /// Uses the same routing as Process. A non-default perspective replaces the scene entirely,
        /// while the default view draws the location scene and then the overview on top of it.
        /// </summary>
        public void Draw()
        {
            switch(GameState.mode)
            {
                case Constant.MODE_INTRO:
                    IntroRendering.Draw();
                    break;

                case Constant.MODE_CREDITS:
                    CreditsRendering.Draw();
                    break;

                case Constant.MODE_MENU:
                    MenuRendering.Draw();
                    break;

                case Constant.MODE_GAME:
                    switch (GameState.perspective)
                    {
                        case Constant.PERS_BRIDGE:
                            BridgeRendering.Draw();
                            break;
                        case Constant.PERS_CARGO_BAY:
                            CargoBayRendering.Draw();
                            break;
                        case Constant.PERS_ENGINEERING:
                            EngineeringRendering.Draw();
                            break;
                        case Constant.PERS_STATION:
                            StationRendering.Draw();
                            break;
                        case Constant.PERS_READYROOM:
                            ReadyroomRendering.Draw();
                            break;
                        default:
                            switch (GameState.location)
                            {
                                case Constant.LOC_SYSTEM:
                                    SystemRendering.Draw();
                                    break;
                                case Constant.LOC_BODY:
                                    BodyRendering.Draw();
                                    break;
                                default:
                                    CosmosRendering.Draw();
                                    break;
                            }
                            OverviewRendering.Draw();
                            break;
                    }

                    // Overlays are drawn after the scene so they appear over it. The captain's log
                    // is drawn before transmissions, so transmissions end up on top where the two
                    // overlap.
                    if (GameState.captainsLogOpen)
                    {
                        CaptainsLogRendering.Draw();
                    }

                    if (GameState.transmissionsOpen)
                    {
                        TransmissionsRendering.Draw();
                    }

                    // Shown while a save task is running, the same condition under which Process
                    // skips gameplay.
                    if (WriteUtil.saveThread != null && WriteUtil.saveThread.Status == TaskStatus.Running)
                    {
                        DrawUtil.DrawButton(GameState.text.GetText("autosaving"), 1, GameState.midScreenX - 5, 1, 2);
                    }
                    break;
            }

            // The music indicator sits in the top-right cell, column screenWidth - 1 on row 0, in
            // every mode.
            if (GameState.playMusic)
            {
                DrawUtil.DrawCharacter(15, 0, '♫', GameState.screenWidth - 1, 0);
            }
        }

        /// <summary>
        /// Toggles the music preference on M. The player is touched only when the preference
        /// differs from the last applied value, so play or stop is not reissued on every pass.
        /// </summary>
        private void ProcessMusic(Input input, Media music)
        {
            if (!GameState.keyLock && input.mKey)
            {
                GameState.playMusic = !GameState.playMusic;
            }

            if (GameState.playMusic != GameState.lastPlayMusic)
            {
                try
                {
                    if (GameState.playMusic)
                    {
                        // Loop mode is set before play so the track repeats instead of ending
                        // after one play-through.
                        music.settings.setMode("loop", true);
                        music.controls.play();
                    }
                    else
                    {
                        music.controls.stop();
                    }
                }
                catch (Exception)
                {
                }

                // Updated even when the player call threw, so a failed call is not retried until
                // the preference changes again.
                GameState.lastPlayMusic = GameState.playMusic;
            }
        }

        /// <summary>
        /// Handles keys and timers shared by every in-game view. Process calls it only when no save
        /// task is running.
        /// </summary>
        private void ProcessGeneralGameplay(Input input)
        {
            // general gameplay
            if (!GameState.keyLock)
            {
                // Escape and Q both return to the menu. Any open log line is committed first, so
                // the typed text is in captainsLog when ProgramUtil.Save runs, and the saving
                // cooldown is picked per platform.
                if (input.escapeKey || input.qKey)
                {
                    if (GameState.captainsLogOpen)
                    {
                        GameState.captainsLog[GameState.captainsLogLine] = GameState.typedString;
                        GameState.captainsLogOpen = false;
                    }
                    GameState.savingTick = ProgramUtil.isWindows ? Constant.WINDOWS_SAVING_COOLDOWN_TICK : Constant.LINUX_SAVING_COOLDOWN_TICK;
                    GameState.cosmosExists = false; // will force cosmos to restart from saved position
                    GameUtil.SetMessage(null);
                    ProgramUtil.Save();
                    GameState.mode = Constant.MODE_MENU;
                }

                // Backtick toggles the captain's log. Closing it commits typedString to the
                // current line; opening it closes transmissions and loads that line for editing,
                // so this key never leaves both overlays open.
                if (input.gravKey)
                {
                    if (GameState.captainsLogOpen)
                    {
                        GameState.captainsLog[GameState.captainsLogLine] = GameState.typedString;
                    }
                    else
                    {
                        GameState.transmissionsOpen = false;
                        GameState.typedString = GameState.captainsLog[GameState.captainsLogLine];
                    }
                    GameState.captainsLogOpen = !GameState.captainsLogOpen;
                }
            }

            // find out if it's time for the next story point
            StoryProcessing.Process();

            long time = ProgramUtil.GetMillis();
            // Message countdown: each time MESSAGE_TICK ms pass, messageTick drops by one, and
            // once it is already zero the message, warning and resource counters are cleared.
            // Example: a messageTick of 2 clears on the third elapsed tick. The timestamp is set
            // to now rather than advanced, so a slow pass does not trigger catch-up steps.
            if (time >= lastMessageUpdate + Constant.MESSAGE_TICK)
            {
                if (GameState.messageTick > 0)
                {
                    GameState.messageTick--;
                }
                else
                {
                    GameState.lastMessageResource = 0;
                    GameState.messageQuantity = 1;
                    GameState.message = null;
                    GameState.warning = null;
                }
                lastMessageUpdate = time;
            }

            // flash flips every FLASH_TICK ms and acts as a shared blink phase, used below for the
            // transmission indicator.
            if (time >= lastFlashTime + Constant.FLASH_TICK)
            {
                GameState.flash = !GameState.flash;
                lastFlashTime = time;
            }

            // autosave (if enabled)
            if (GameState.autosaveInterval > Constant.MINIMUM_AUTOSAVE_TICK)
            {
                // Autosave runs only when the interval exceeds MINIMUM_AUTOSAVE_TICK; an interval
                // equal to or below that value turns autosave off.
                if (time >= lastAutosaveUpdate + GameState.autosaveInterval)
                {
                    ProgramUtil.Save();
                    lastAutosaveUpdate = time;
                }
            }

            // transmission flashing
            if (GameState.GetLastTransmission() != null)
            {
                // The transmission indicator follows the blink phase only while the latest
                // transmission is unseen; with no transmission, or a seen one, it stays off.
                if (GameState.GetLastTransmission().seen)
                {
                    GameState.flashTransmission = false;
                }
                else
                {
                    GameState.flashTransmission = GameState.flash;
                }
            }
            else
            {
                GameState.flashTransmission = false;
            }
        }
    }
}
