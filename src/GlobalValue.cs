using UnityEngine;

public class GlobalValue : MonoBehaviour {
    // SDK switches, set by Service's callbacks
    public static int VideoAppear;
    public static int CommentAppear;
    public static int GetNoTest_BL;
    public static int GetShowAdsLevel;
    public static int UITypeAppear;
    // Records kept in PlayerPrefs "TheRecordNumber" (0: first pack bought, 6: comment new level)
    public static int[] TheRecordNumber = new int[10];
}
