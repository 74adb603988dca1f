/*
 * Runs a weighted prize roulette. Start gives each reward its cumulative probability and creates
 * one RoulettePart slice and one divider per reward under the rotating base. It also animates the
 * spin button in. A spin either starts directly or goes to Service.CallVideo when
 * GlobalValue.VideoAppear is 1. SpinRoulette draws Random.value against the cumulative ranges and
 * tweens the wheel with DOTween so it stops inside the chosen slice. It then shows the reward
 * panel, flies four coins to targetPos and invokes the reward's UnityEvent; the RewardOfAddCoins
 * methods add 100, 200 or 300 to the "coins" PlayerPrefs value.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class RouletteUI : MonoBehaviour
{
    [System.Serializable]
    public class RewardData
    {
        public float probability;
        public string text;
        public string subText;
        public Sprite icon;
        public Color baseColor;
        public Color textColor;
        public RoulettePart PartBasePrefab;
        public UnityEvent action;

        /// <summary>
        /// Sum of all earlier rewards' probabilities, filled in Start; with probabilities 0.5, 0.3,
        /// 0.2 the values are 0, 0.5, 0.8.
        /// </summary>
        [System.NonSerialized] public float accumulationProb;
    }

    /// <summary>
    /// Set to this component in Awake; a later Awake on another instance overwrites it.
    /// </summary>
    public static RouletteUI instance;

    [SerializeField]
    private Button StartSpinButton;
    [SerializeField]
    private Button BackButton;
    [SerializeField]
    private Transform rouletteRotaterBase;
    [SerializeField]
    private Image roulettePartitionPrefab;
    [SerializeField]
    private Transform RewardViewBase;
    [SerializeField]
    private Transform RewardViewLight;
    [SerializeField]
    private Image RewardViewIcon;
    [SerializeField]
    private Text RewardViewName;
    [SerializeField]
    private UnityAction test;
    [SerializeField]
    private RewardData[] rewards;

    /// <summary>
    /// Running ShowButtonAnimation, kept so a new spin can stop it; set back to null when it
    /// finishes.
    /// </summary>
    private Coroutine buttonAnimationCoroutine;

    public GameObject coinsPrefab;
	public Transform targetPos;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        gameObject.SetActive(true);
        BackButton.gameObject.SetActive(true);
        StartSpinButton.gameObject.SetActive(false);
        RewardViewBase.gameObject.SetActive(false);

        StartCoroutine(ShowStartButtonAnimation());
        StartSpinButton.onClick.AddListener(() => { OnClickStartSpin(); });

		// Back only deactivates this object; the built wheel is kept.
		BackButton.onClick.AddListener(()=> { this.gameObject.SetActive(false); });

        float accumulate = 0f;

        // Probabilities are not normalized; if they sum below 1, a draw above the total matches
        // nothing and SpinRoulette falls back to rewards[0].
        for (int i = 0; i < rewards.Length; ++i)
        {
            rewards[i].accumulationProb = accumulate;
            accumulate += rewards[i].probability;
        }

        foreach (var r in rewards)
        {
            RoulettePart prefab = Instantiate(r.PartBasePrefab, rouletteRotaterBase);
            prefab.gameObject.SetActive(true);
            prefab.Set(r);
        }

        // Dividers are created after the slices, so as later siblings they draw on top of them.
        foreach (var r in rewards)
        {
            Image prefab = Instantiate(roulettePartitionPrefab, rouletteRotaterBase);
            prefab.gameObject.SetActive(true);
            prefab.transform.localRotation = Quaternion.Euler(0f, 0f, -r.accumulationProb * 360f);
        }
    }

    public void OnClickStartSpin()
    {
        // Values other than 0 or 1 start nothing.
        if(GlobalValue.VideoAppear == 1)
        {
            // In this branch the spin is handed to Service on the object named "Main Camera";
            // StartSpinRoulette is not called here.
            GameObject.Find("Main Camera").GetComponent<Service>().CallVideo(6);
        }
        else if(GlobalValue.VideoAppear == 0)
        {
            StartSpinRoulette();
        }
    }
    public void StartSpinRoulette()
    {
        BackButton.gameObject.SetActive(false);
        // Stops a reward display left from an earlier spin so it cannot re-enable the buttons
        // mid-spin.
        if (buttonAnimationCoroutine != null)
        {
            StopCoroutine(buttonAnimationCoroutine);
        }
        RewardViewBase.gameObject.SetActive(false);
        // Slides the button down 600 units and hides it; ShowButtonAnimation moves it back up by
        // the same amount.
        StartSpinButton.transform.DOLocalMoveY(-600f, 0.8f).SetRelative().SetEase(Ease.InBack).OnComplete(() => StartSpinButton.gameObject.SetActive(false));

        SpinRoulette();
    }

    private void SpinRoulette()
    {
        float probability = Random.value;  // 0≦probability＜1.0
        // First reward whose cumulative upper bound reaches the draw; e.g. draw 0.6 with bounds
        // 0.5, 0.8, 1.0 picks the second reward.
        RewardData reward = rewards.FirstOrDefault(r => r.accumulationProb + r.probability >= probability) ?? rewards[0];

        float min = reward.accumulationProb * 360f;
        float arc = reward.probability * 360f;
        int loop = Random.Range(12, 18);
        // 12 to 17 full turns plus a point 10% to 90% across the slice, keeping clear of the
        // dividers; e.g. min 180, arc 108 and Random.value 0.5 add 234 degrees.
        float dest = loop * 360 + Mathf.Lerp(min, min + arc, Random.value * 0.8f + 0.1f);

        var angle = rouletteRotaterBase.localRotation.eulerAngles.z;

        // Two stages: 1.4 s accelerating to 40% of dest, then, delayed by exactly that time, 7 s
        // easing out to dest from the shared angle.
        DOTween.To(() => angle, n => { angle = n; rouletteRotaterBase.localRotation = Quaternion.Euler(0f, 0f, n); }, dest * 0.4f, 1.4f)
            .SetEase(Ease.InQuad);

        DOTween.To(() => angle, n => { angle = n; rouletteRotaterBase.localRotation = Quaternion.Euler(0f, 0f, n); }, dest, 7f)
            .SetEase(Ease.OutExpo)
            .SetDelay(1.4f)
            .OnComplete(() =>
            {
                // The display coroutine starts before the reward's action runs.
                buttonAnimationCoroutine = StartCoroutine(ShowButtonAnimation(reward));
                reward.action.Invoke();
            });
    }

    private IEnumerator ShowStartButtonAnimation()
    {
        yield return new WaitForSeconds(0.4f);

        StartSpinButton.gameObject.SetActive(true);
        // Drops the button 80 units, then tweens it back up 80 so it ends where the layout put it.
        StartSpinButton.transform.localPosition -= Vector3.up * 80f;
        StartSpinButton.transform.DOLocalMoveY(80f, 0.8f).SetRelative().SetEase(Ease.OutBack);
    }

    private IEnumerator ShowButtonAnimation(RewardData reward)
    {
        RewardViewIcon.sprite = reward.icon;
        RewardViewIcon.gameObject.SetActive(false);
        // A space is added only when subText is non-empty, e.g. "x2" and "Coins" give "x2 Coins".
        RewardViewName.text = reward.subText + (!string.IsNullOrEmpty(reward.subText) ? " " : string.Empty) + reward.text;

        RewardViewBase.gameObject.SetActive(true);
        RewardViewBase.localScale = Vector3.zero;
        RewardViewBase.DOScale(1f, 0.7f).SetEase(Ease.OutBack);
        RewardViewIcon.gameObject.SetActive(true);
        RewardViewIcon.transform.DOScale(1f, 0.7f).SetEase(Ease.OutBack).SetDelay(0.45f);
		//this part created to spawn coins one after another
		GameObject coin4 = Instantiate(coinsPrefab, new Vector3(RewardViewBase.position.x,RewardViewBase.position.y+1f,0), Quaternion.identity, RewardViewBase);
		// The four coins sit 1 unit above, below, right and left of the panel, with z forced to 0
		// and parented to it.
		GameObject coin3 = Instantiate(coinsPrefab, new Vector3(RewardViewBase.position.x,RewardViewBase.position.y-1f,0), Quaternion.identity, RewardViewBase);
		GameObject coin2 = Instantiate(coinsPrefab, new Vector3(RewardViewBase.position.x+1f,RewardViewBase.position.y,0), Quaternion.identity, RewardViewBase);
		GameObject coin1 = Instantiate(coinsPrefab, new Vector3(RewardViewBase.position.x-1f,RewardViewBase.position.y,0), Quaternion.identity, RewardViewBase);

		yield return new WaitForSeconds(1f);

		// Staggered durations make the coins arrive one after another; each is destroyed on
		// arrival, and the longest, 1.8 s, ends inside the following 2 s wait.
		coin1.transform.DOMove(targetPos.position,0.9f).OnComplete(()=> Destroy(coin1));
		coin2.transform.DOMove(targetPos.position,1.3f).OnComplete(()=> Destroy(coin2));
		coin3.transform.DOMove(targetPos.position,1.6f).OnComplete(()=> Destroy(coin3));
		coin4.transform.DOMove(targetPos.position,1.8f).OnComplete(()=> Destroy(coin4));
        yield return new WaitForSeconds(2f);

        RewardViewBase.gameObject.SetActive(false);
        // Returns the button by the 600 units StartSpinRoulette moved it down.
        StartSpinButton.transform.DOLocalMoveY(600f, 0.8f).SetRelative().SetEase(Ease.InBack);
        StartSpinButton.gameObject.SetActive(true);
        BackButton.gameObject.SetActive(true);
        buttonAnimationCoroutine = null;
    }
    public void RewardOfAddCoinsOne()
    {
        // GetInt gives 0 for a missing key, so the first reward counts up from 0.
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 100);
        // TotalCoins.instance must already be set or this line fails.
        TotalCoins.instance.totalcoins.text = PlayerPrefs.GetInt("coins").ToString();
    }
    public void RewardOfAddCoinsTwo()
    {
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
        TotalCoins.instance.totalcoins.text = PlayerPrefs.GetInt("coins").ToString();
    }
    public void RewardOfAddCoinsThree()
    {
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 300);
        TotalCoins.instance.totalcoins.text = PlayerPrefs.GetInt("coins").ToString();
    }
}
