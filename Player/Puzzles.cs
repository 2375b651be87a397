using UnityEngine;

namespace Player
{
    public static class Puzzles
    {
        public static void Build(SoundManager sm, TextImporter ti, Transform canvas)
        {
        }
    }
}
