/*
 * On touching a "heart"-tagged object, hides it, restores the heart icon matching the shared
 * Barrier.hurt count and lowers that count, then shows a particle effect for two seconds.
 */
using UnityEngine;

public class heart : MonoBehaviour {

    void OnTriggerEnter (Collider other)
    {
        if (other.tag == "heart")
        {
            other.gameObject.SetActive(false);
            // Hurt 1 reactivates hearts[0], 2 hearts[1], 3 hearts[2]; zero or above three restores
            // none.
            if(Barrier.hurt == 1)
            {
                hearts[0].SetActive(true);
            } else if (Barrier.hurt == 2)
            {
                hearts[1].SetActive(true);
            } else if (Barrier.hurt == 3)
            {
                hearts[2].SetActive(true);
            } else
            {

            }
            if (Barrier.hurt > 0) Barrier.hurt--;
            heartaudio.Play();
            heartparticle.SetActive(true);
            other.gameObject.SetActive(false);
            Invoke("SetParticlesOff", 2f);
        }
    }

    private void SetParticlesOff()
    {
        heartparticle.SetActive(false);
    }

    public GameObject[] hearts;
    public AudioSource heartaudio;
    public GameObject heartparticle;
}
