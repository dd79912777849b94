/*
 * Holds one tutorial limit: at most five dialogue texts.
 */
using UnityEngine;

public class TutorialConst
{
    public const int kMaxDialogueText = 5;
}
