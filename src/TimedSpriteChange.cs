using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sprites are consumed in list order, so times should ascend; only one swap happens per frame.
/// </summary>
public class TimedSpriteChange : MonoBehaviour
{

    public Score score;
    public List<SpriteTimer> SpriteTimeline; // A list of sprites and times to change


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (SpriteTimeline.Count > 0)
        {
            SpriteTimer st = SpriteTimeline[0];
            // Compares raw score seconds with a strict greater-than against the entry's time.
            if (score.score > st.time_to_change)
            {
                GetComponent<SpriteRenderer>().sprite= st.sprite;
                SpriteTimeline.RemoveAt(0);
            }
        }
    }
}
