// Stand-in for Curvy's SplineWalker: moves its object forward along its facing by Speed units a second
// (scaled time), in place of following the spline.
using UnityEngine;

public class SplineWalker : MonoBehaviour
{
    public float Speed;

    void Update()
    {
        transform.position += transform.forward * Speed * Time.deltaTime;
    }
}
