using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    public static int GAinedXp = 0;
}
