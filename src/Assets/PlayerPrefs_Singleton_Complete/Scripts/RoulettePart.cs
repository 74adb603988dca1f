/*
 * Builds one slice of the roulette wheel from a reward: the Base image fills by the reward's
 * probability and turns to its cumulative start angle, while the text and icon are coloured and
 * turned by half the slice's arc.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoulettePart : MonoBehaviour
{
    [SerializeField]
    private Image Base;
    [SerializeField]
    private Text message;
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Text subText;

    public void Set(RouletteUI.RewardData reward)
    {
        // Angles are negative so slices run clockwise; e.g. accumulationProb 0.25 and probability
        // 0.5 give minDeg -90, maxDeg -270 and halfDeg -90.
        float minDeg = -reward.accumulationProb * 360f;
        float maxDeg = -(reward.accumulationProb + reward.probability) * 360f;
        float halfDeg = (maxDeg - minDeg) * 0.5f;

        // Baseの円グラフの向き・中身を決める。
        Base.fillAmount = reward.probability;
        Base.transform.localRotation = Quaternion.Euler(0f, 0f, -reward.accumulationProb * 360f);
        Base.color = reward.baseColor;

        // Textオブジェクトの位置を決める。
        icon.sprite = reward.icon;
        message.text = reward.text;
        subText.text = reward.subText;
        message.color = reward.textColor;
        subText.color = reward.textColor;
        icon.color = reward.textColor;
        message.transform.localRotation = Quaternion.Euler(0f, 0f, halfDeg);
        subText.transform.localRotation = Quaternion.Euler(0f, 0f, halfDeg);
        icon.transform.localRotation = Quaternion.Euler(0f, 0f, halfDeg);

    }
}
