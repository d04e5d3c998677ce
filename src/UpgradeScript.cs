/*
 * Unity component that only holds Inspector-assigned UI references for one upgrade entry; its
 * Start and Update methods do nothing.
 */
using UnityEngine.UI;
using UnityEngine;

public class UpgradeScript : MonoBehaviour
{

    public Image icon;
    public Text name;
    public Text price;
    public Text gain;
    public Text count;
    public Text gaintype;

    public Button thisButton;

    public Text cost;
    public Text coststart;
    public Text description;

    void Start()
    {
		
    }

    void Update()
    {
		
    }
}
