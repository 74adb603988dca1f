// Stand-in for SgLib's DailyRewardController: the scene's single instance and a random reward between
// its minimum and maximum.
using UnityEngine;

namespace SgLib
{
    public class DailyRewardController : MonoBehaviour
    {
        public static DailyRewardController Instance { get; private set; }
        public int minRewardValue = 20;
        public int maxRewardValue = 100;

        void Awake()
        {
            Instance = this;
        }

        public int GetRandomReward()
        {
            return Random.Range(minRewardValue, maxRewardValue + 1);
        }
    }
}
