/*
 * Turns console key presses into boolean flags that game code reads once per pass. Update blocks
 * on Console.ReadKey and sets flags from both the key's character code and its ConsoleKey value;
 * GetKeyLock reports whether any flag is set, and Reset clears them after use. While the captain's
 * log is open, Update also edits GameState.typedString and clears the letter flags so that typing
 * does not trigger game commands. W, A, S and D double as arrow keys, and Ctrl with Up/Down or W/S
 * gives minus/plus.
 */
using System;

namespace Startron
{
    class Input
    {
        /// <summary>
        /// Each flag stays true from the keystroke that sets it until ResetMin or Reset clears it,
        /// so several keys can build up between clears.
        /// </summary>
        public bool upKey = false;
        public bool downKey = false;
        public bool leftKey = false;
        public bool rightKey = false;
        public bool plusKey = false;
        public bool minusKey = false;
        public bool enterKey = false;
        public bool backSpaceKey = false;
        public bool spaceKey = false;
        public bool escapeKey = false;
        public bool gravKey = false;
        public bool aKey = false;
        public bool bKey = false;
        public bool cKey = false;
        public bool dKey = false;
        public bool eKey = false;
        public bool fKey = false;
        public bool gKey = false;
        public bool hKey = false;
        public bool iKey = false;
        public bool kKey = false;
        public bool lKey = false;
        public bool mKey = false;
        public bool nKey = false;
        public bool oKey = false;
        public bool pKey = false;
        public bool qKey = false;
        public bool rKey = false;
        public bool sKey = false;
        public bool tKey = false;
        public bool uKey = false;
        public bool vKey = false;
        public bool wKey = false;
        /// <summary>
        /// Holds the last key read that is not in the navigation and control list in Update. Its
        /// value is what gets appended to the captain's log text.
        /// </summary>
        public char typedKey = ' ';

        /// <summary>
        /// mode is a parameter that stays fixed for the whole call, so for any mode other than
        /// MODE_EXIT the loop condition stays true and the method keeps reading keys. ReadKey(true)
        /// waits for a key and does not echo it.
        /// </summary>
        public void Update(byte mode)
        {
            // blocking read key
            while (!Console.KeyAvailable || mode != Constant.MODE_EXIT)
            {
                ConsoleKeyInfo inputKey = Console.ReadKey(true);
                // Keys that are not text (arrows, Enter, Escape, Backspace, Process and the two
                // grave-key codes) leave typedKey unchanged, so it keeps the previous character.
                switch (inputKey.Key)
                {
                    case ConsoleKey.Backspace:
                    case ConsoleKey.Enter:
                    case ConsoleKey.Escape:
                    case ConsoleKey.LeftArrow:
                    case ConsoleKey.UpArrow:
                    case ConsoleKey.RightArrow:
                    case ConsoleKey.DownArrow:
                    case ConsoleKey.Oem3:
                    case ConsoleKey.Oem8:
                    case ConsoleKey.Process:
                        break;
                    default:
                        typedKey = inputKey.KeyChar;
                        break;
                }

                // Matching on the character as well as the ConsoleKey catches keys that terminals
                // such as GNU screen report only through KeyChar. Both switches may set the same
                // flag, which changes nothing, since they only ever set flags to true.
                switch ((int) inputKey.KeyChar)
                {
                    case 96: // `
                        gravKey = true;
                        break;
                    case 10: // enter (GNU screen)
                    case 13:// return (Linux terminal and Windows)
                        enterKey = true;
                        break;
                    case 127: // backspace
                        backSpaceKey = true;
                        break;
                }

                switch (inputKey.Key)
                {
                    case ConsoleKey.Oem3:
                    case ConsoleKey.Oem8:
                        gravKey = true;
                        break;
                    case ConsoleKey.UpArrow:
                        // Ctrl+Up gives minus and Ctrl+Down gives plus, mirroring Ctrl+W and
                        // Ctrl+S below.
                        if (inputKey.Modifiers.HasFlag(ConsoleModifiers.Control))
                        {
                            minusKey = true;
                        }
                        else
                        {
                            upKey = true;
                        }
                        break;
                    case ConsoleKey.DownArrow:
                        if (inputKey.Modifiers.HasFlag(ConsoleModifiers.Control))
                        {
                            plusKey = true;
                        }
                        else
                        {
                            downKey = true;
                        }
                        break;
                    case ConsoleKey.LeftArrow:
                        leftKey = true;
                        break;
                    case ConsoleKey.RightArrow:
                        rightKey = true;
                        break;
                    // A, D, W and S also act as arrow keys, but only while the captain's log is
                    // closed, so typing them in the log moves nothing. Unlike W and S, A and D
                    // ignore Ctrl.
                    case ConsoleKey.A:
                        aKey = true;
                        if (!GameState.captainsLogOpen)
                        {
                            leftKey = true;
                        }
                        break;
                    case ConsoleKey.B:
                        bKey = true;
                        break;
                    case ConsoleKey.C:
                        cKey = true;
                        break;
                    case ConsoleKey.D:
                        dKey = true;
                        if (!GameState.captainsLogOpen)
                        {
                            rightKey = true;
                        }
                        break;
                    case ConsoleKey.E:
                        eKey = true;
                        break;
                    case ConsoleKey.F:
                        fKey = true;
                        break;
                    case ConsoleKey.G:
                        gKey = true;
                        break;
                    case ConsoleKey.H:
                        hKey = true;
                        break;
                    case ConsoleKey.I:
                        iKey = true;
                        break;
                    case ConsoleKey.K:
                        kKey = true;
                        break;
                    case ConsoleKey.L:
                        lKey = true;
                        break;
                    case ConsoleKey.M:
                        mKey = true;
                        break;
                    case ConsoleKey.N:
                        nKey = true;
                        break;
                    case ConsoleKey.O:
                        oKey = true;
                        break;
                    case ConsoleKey.P:
                        pKey = true;
                        break;
                    case ConsoleKey.Q:
                        qKey = true;
                        break;
                    case ConsoleKey.R:
                        rKey = true;
                        break;
                    case ConsoleKey.S:
                        // With Ctrl held, S sets only plusKey, not sKey or downKey.
                        if (inputKey.Modifiers.HasFlag(ConsoleModifiers.Control))
                        {
                            plusKey = true;
                        }
                        else
                        {
                            sKey = true;
                            if (!GameState.captainsLogOpen)
                            {
                                downKey = true;
                            }
                        }
                        break;
                    case ConsoleKey.T:
                        tKey = true;
                        break;
                    case ConsoleKey.U:
                        uKey = true;
                        break;
                    case ConsoleKey.V:
                        vKey = true;
                        break;
                    case ConsoleKey.W:
                        if (inputKey.Modifiers.HasFlag(ConsoleModifiers.Control))
                        {
                            minusKey = true;
                        }
                        else
                        {
                            wKey = true;
                            if (!GameState.captainsLogOpen)
                            {
                                upKey = true;
                            }
                        }
                        break;
                    // Process, which the first switch also keeps out of typedKey, counts as Enter.
                    case ConsoleKey.Enter:
                    case ConsoleKey.Process:
                        enterKey = true;
                        break;
                    case ConsoleKey.Backspace:
                        backSpaceKey = true;
                        break;
                    case ConsoleKey.Add:
                    case ConsoleKey.OemPlus:
                        plusKey = true;
                        break;
                    case ConsoleKey.Subtract:
                    case ConsoleKey.OemMinus:
                        minusKey = true;
                        break;
                    case ConsoleKey.Spacebar:
                        spaceKey = true;
                        break;
                    case ConsoleKey.Escape:
                        escapeKey = true;
                        break;
                }

                // Log editing skips backtick, newline and carriage return, because those toggle
                // the log or act as Enter.
                if (GameState.captainsLogOpen)
                {
                    if (inputKey.KeyChar != '`' && inputKey.KeyChar != '\n' && inputKey.KeyChar != '\r')
                    {
                        // Character 127 is treated as backspace even when Key is not Backspace.
                        // Both backspace paths drop the last character and do nothing on an empty
                        // string.
                        if (inputKey.KeyChar == 127) //backspace (GNU screen)
                        {
                            if (GameState.typedString.Length > 0)
                            {
                                GameState.typedString = GameState.typedString.Substring(0, GameState.typedString.Length - 1);
                            }
                        }
                        else
                        {
                            switch (inputKey.Key)
                            {
                                case ConsoleKey.Escape:
                                case ConsoleKey.Enter:
                                case ConsoleKey.Process:
                                case ConsoleKey.UpArrow:
                                case ConsoleKey.DownArrow:
                                case ConsoleKey.LeftArrow:
                                case ConsoleKey.RightArrow:
                                case ConsoleKey.Oem3:
                                case ConsoleKey.Oem8:
                                    break;
                                case ConsoleKey.Backspace:
                                    if (GameState.typedString.Length > 0)
                                    {
                                        GameState.typedString = GameState.typedString.Substring(0, GameState.typedString.Length - 1);
                                    }
                                    break;
                                default:
                                    // Appends typedKey, which the first switch set from this same
                                    // key, since both switches exclude the same keys. Text is
                                    // capped at 48 characters, so a 48-character line ignores
                                    // further letters, and control characters are never added.
                                    if (GameState.typedString.Length < 48 && !char.IsControl(typedKey))
                                    {
                                        GameState.typedString += typedKey;
                                    }
                                    break;
                            }
                        }
                    }
                    // Clears letters, space, plus, minus and backspace so typed text is not also
                    // read as commands; for example, Q will not return to the menu. Enter, the
                    // arrows, Escape and grave survive, so Escape still leaves the game and
                    // backtick still closes the log.
                    ResetMin();
                }
            }
        }

        /// <summary>
        /// True when any flag is set; typedKey is not checked. Game stores the result as
        /// GameState.keyLock just before calling Reset.
        /// </summary>
        public bool GetKeyLock()
        {
            return aKey  || bKey   || cKey ||
                   dKey  || eKey   || fKey ||
                   gKey  || hKey   || iKey ||
                   kKey  || lKey   || mKey || nKey ||
                   oKey  || pKey   || qKey ||
                   rKey  || sKey   || tKey ||
                   uKey  || vKey   || wKey ||
                   spaceKey || plusKey    || minusKey ||
                   enterKey || backSpaceKey || escapeKey ||
                   gravKey  || upKey      || downKey ||
                   leftKey  || rightKey;
        }

        /// <summary>
        /// Clears every flag except enterKey, the four arrows, escapeKey and gravKey.
        /// </summary>
        private void ResetMin()
        {
            plusKey = minusKey = backSpaceKey = spaceKey = aKey = bKey = cKey = dKey = eKey = fKey = gKey = hKey = iKey = kKey = lKey = mKey = nKey = oKey = pKey = qKey = rKey = sKey = tKey = uKey = vKey = wKey = false;
        }

        /// <summary>
        /// Clears all flags; Game.Process calls it at the end of every pass.
        /// </summary>
        public void Reset()
        {
            ResetMin();
            enterKey = upKey = downKey = leftKey = rightKey = escapeKey = gravKey = false;
        }
    }
}
