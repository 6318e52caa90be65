using System;
using System.Collections.Generic;

namespace Fentevo.FentevoLib
{
    public static class Config 
    {
        public static string[] DefaultKeypadImages; // = JDirectory.GetFiles(imagesDir, "*.jig")
        public static string[] DefaultKeypadSounds; // = JDirectory.GetFiles(soundsDir, "*.raw")
    }
}
