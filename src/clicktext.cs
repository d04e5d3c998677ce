/*
 * Each frame, moves a text label up by pace and lowers its alpha by fadepace; neither step is
 * scaled by frame time, so speed follows frame rate.
 */
using UnityEngine;

using UnityEngine.UI;



public class clicktext : MonoBehaviour {

    public float timeToDestroy;

    public float pace;

    public Text clicktext1;



	void Start ()
    {
		
	}
    public Color color;
    bool setbasecolor;
    public Color basecolor;
    float alpha;
    public float fadepace;
    void Update ()
    {
        transform.Translate(0, pace, 0);
        color = clicktext1.color;
        // The colour from the first frame is kept as basecolor so that ResetColor can restore it
        // after fading.
        if (!setbasecolor)
        {
            basecolor = color;
            setbasecolor = true;
        }
        color.a -= fadepace;
        clicktext1.color = color;
    }
    public void ResetColor()
    {
        clicktext1.color = basecolor;
    }
}
