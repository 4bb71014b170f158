/*
 * Compares one stat between this side's card and the opponent's card, reading both numbers from
 * their text meshes, and writes who wins to ResultTextfield.
 */
using System;
using UnityEngine;
using TMPro;

[Serializable]
public class StatsComparison : MonoBehaviour
{
    [HideInInspector] public enum Stat
    {
        /// <summary>
        /// CompareStat casts its int argument to this enum, so 0 is Any, 1 Danger, 2 Intellect, 3
        /// Vitality and 4 Karma; reordering would change what each caller's number means.
        /// </summary>
        Any, Danger, Intellect, Vitality, Karma
    }

    public TextMeshPro MEdangerText;
    public TextMeshPro MEintellectText;
    public TextMeshPro MEvitalityText;
    public TextMeshPro MEkarmaText; 
    
    public TextMeshPro OPPdangerText;
    public TextMeshPro OPPintellectText;
    public TextMeshPro OPPvitalityText;
    public TextMeshPro OPPkarmaText;

    public TMPro.TextMeshProUGUI ResultTextfield;

    [HideInInspector] public short ComparedValue1;
    [HideInInspector] public short ComparedValue2;

    public void CompareStat(int stat)
    {

        switch ((Stat)stat)
        {

            case Stat.Danger:


                ComparedValue1 = System.Convert.ToInt16(MEdangerText.text);
                ComparedValue2 = System.Convert.ToInt16(OPPdangerText.text);
                break;
            case Stat.Intellect:

                ComparedValue1 = System.Convert.ToInt16(MEintellectText.text);
                ComparedValue2 = System.Convert.ToInt16(OPPintellectText.text);
                break;

            case Stat.Vitality:

                // Strips the trailing "%" that DisplayCharacterCard adds to vitality.
                ComparedValue1 = System.Convert.ToInt16(MEvitalityText.text.Remove(MEvitalityText.text.Length - 1));
                ComparedValue2 = System.Convert.ToInt16(OPPvitalityText.text.Remove(OPPvitalityText.text.Length - 1));
                break;

            case Stat.Karma:

                ComparedValue1 = System.Convert.ToInt16(MEkarmaText.text);
                ComparedValue2 = System.Convert.ToInt16(OPPkarmaText.text);
                break;
            // Leaves both values as the previous call set them, so the result repeats the last
            // comparison, or shows "Draw!" when both values are still 0.
            case Stat.Any:
                break;
        }

        
        ResultTextfield.text = GetComparisonResult(ComparedValue1, ComparedValue2);
    }

    string GetComparisonResult(short cValue1, short cValue2)
    {
        // Int16.CompareTo can return any negative or positive number, and Math.Sign reduces it to
        // -1, 0 or 1. For example, 7 against 9 gives -1, which is "You Lose!".
        switch (Math.Sign(cValue1.CompareTo(cValue2)))
        {
            case -1:
                return "You Lose!";
                
            case 0:
                return "Draw!";
                
            case 1:
                return "You Win!";

            // Math.Sign returns only -1, 0 or 1, so this is never reached.
            default: return "Winner: N/A";
        }
    }
}
