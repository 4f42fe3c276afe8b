/*
 * Holds the experience gained as one static counter that starts at zero.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    public static int GainedXp = 0;
}
