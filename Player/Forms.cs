using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class Forms
    {
        public static Text Build(SoundManager sm, TextImporter ti, Transform canvas, Transform pauseMenu)
        {
            return Kit.Label("SurveyIntro", canvas);
        }
    }
}
