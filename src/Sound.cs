/*
 * A process-wide sound switch that MenuScript.SetSound flips.
 */
using UnityEngine;

public class Sound 
{
    public static bool Enabled = true;
}
