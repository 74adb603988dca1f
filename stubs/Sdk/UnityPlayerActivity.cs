// Stand-in for the game's Android activity and its ad/payment SDK, behind
// AndroidJavaClass("com.unity3d.player.UnityPlayer").currentActivity. It prints each call and answers as
// UnitySendMessage does, by sending a method to "Main Camera". Billing always answers unpaid and the
// exchange-code dialog always refuses; only a test's own call of a callback can say otherwise.
using System;
using UnityEngine;

namespace Sdk
{
    public static class UnityPlayerActivity
    {
        public static void Call(string method, object[] args)
        {
            Console.WriteLine(("[SDK] " + method + " " + string.Join(" ", args)).TrimEnd());
            switch (method)
            {
                case "get_Show_Video_Button": Send("GetValueOfVideoCallback", Environment.GetEnvironmentVariable("SHOW_VIDEO_BUTTON") ?? "1"); break;
                case "get_Show_Cm_Button": Send("GetValueOfCommentCallback", "1"); break;
                case "get_UI_Type": Send("GetUIType", "1"); break;
                case "get_NoTest_BL": Send("GetPercentCallback", "0"); break;
                case "get_Show_Ad_Level": Send("GetShowAdsLevel", "0"); break;
                case "show_Inter_Video_Ad": Send("GetVideoCallback", "true"); break;
                case "show_Cm_Dialog": Send("GetCmCallback", "true"); break;
                case "SDKPay": Send("GetPayCallback", "false"); break;
                case "check_Budan_Now": Send("GetBudanCallback", "0"); break;
                case "show_Ex_Dialog": Console.WriteLine("[SDK] exchange code refused"); break;
                case "gameExit": Engine.quit = true; break;
            }
        }

        /// <summary>The Android back key: the activity asks the game to exit.</summary>
        public static void BackPressed() => Send("GameExit", null);

        static void Send(string method, string value) => GameObject.Find("Main Camera")?.SendMessage(method, value);
    }
}
