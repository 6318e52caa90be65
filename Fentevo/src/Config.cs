/*
 * Shared lists of keypad image and sound file paths that controllers are sent.
 */
using System;
using System.Collections.Generic;

namespace Fentevo.FentevoLib
{
    public static class Config
    {
        public static string[] DefaultKeypadImages;
        public static string[] DefaultKeypadSounds;
    }
}
