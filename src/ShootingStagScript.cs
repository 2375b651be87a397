using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Shooting game: the stag crosses the sights and the player must shoot while it is inside the
/// hit window. A shot in the window wins; a shot outside it, or letting the stag escape, loses.
/// The game starts over each time the panel is shown.
/// </summary>
public class ShootingStagScript : MonoBehaviour
{
    public enum Status { Active, Won, Lost }
    public Status status;

    /// <summary>
    /// The stag's position across the sights, from 0 to 1.
    /// </summary>
    public Slider Stag;
    /// <summary>
    /// Seconds the stag takes to cross from 0 to 1.
    /// </summary>
    public float CrossingTime = 4f;
    /// <summary>
    /// A shot hits when HitMin &lt;= Stag.value &lt;= HitMax.
    /// </summary>
    public float HitMin = 0.4f;
    public float HitMax = 0.6f;

    void OnEnable()
    {
        // SoundManager re-shows the panel after a loss, so every showing is a new try.
        status = Status.Active;
        Stag.value = 0;
    }

    void Update()
    {
        if (status == Status.Active)
        {
            Stag.value += Time.deltaTime / CrossingTime;

            // The stag has crossed the sights without being hit.
            if (Stag.value >= 1)
            {
                status = Status.Lost;
            }
        }
    }

    /// <summary>
    /// Called by the shoot button. Only the first shot of a run counts.
    /// </summary>
    public void Shoot()
    {
        if (status == Status.Active)
        {
            if (Stag.value >= HitMin && Stag.value <= HitMax)
            {
                status = Status.Won;
            }
            else
            {
                status = Status.Lost;
            }
        }
    }
}
