/*
 * Turns this marker each frame to face the first camera under MyGameManager/Cameras. While a
 * Player-tagged collider is inside its trigger, it shows one menu button and raises Bian on the
 * connect object's material. This object's name alone picks the button, and exit undoes both
 * changes.
 */
using UnityEngine;

public class Indictor : MonoBehaviour
{
    public GameObject camer;
    public GameObject connect;
    void Start()
    {
        camer =  GameObject.Find("MyGameManager/Cameras").gameObject.transform.GetChild(0).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (camer)
        {
            this.transform.LookAt(camer.transform);
        }

    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Names map to menuBtnUI child indexes: Bed_Point 3, Door_Point 0, Desk_Point 2,
            // Bookrock_Point 1. Any other name shows no button but still sets Bian.
            if (this.gameObject.name == "Bed_Point")
            {
                UIManager.instance.menuBtnUI.transform.GetChild(3).gameObject.SetActive(true);
            }

            if (this.gameObject.name == "Door_Point")
            {
                UIManager.instance.menuBtnUI.transform.GetChild(0).gameObject.SetActive(true);
            }

            if (this.gameObject.name == "Desk_Point")
            {
                UIManager.instance.menuBtnUI.transform.GetChild(2).gameObject.SetActive(true);
            }

            if (this.gameObject.name == "Bookrock_Point")
            {
                UIManager.instance.menuBtnUI.transform.GetChild(1).gameObject.SetActive(true);
            }
            // Renderer.materials gives this renderer its own material instances, so only connect's
            // look changes.
            connect.GetComponent<MeshRenderer>().materials[0].SetFloat("Bian", 0.02f);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (this.gameObject.name == "Bed_Point")
            {
                UIManager.instance.menuBtnUI.transform.GetChild(3).gameObject.SetActive(false);
            }

            if (this.gameObject.name == "Door_Point")
            {
                UIManager.instance.menuBtnUI.transform.GetChild(0).gameObject.SetActive(false);
            }

            if (this.gameObject.name == "Desk_Point")
            {
                UIManager.instance.menuBtnUI.transform.GetChild(2).gameObject.SetActive(false);
            }

            if (this.gameObject.name == "Bookrock_Point")
            {
                UIManager.instance.menuBtnUI.transform.GetChild(1).gameObject.SetActive(false);
            }

            // Every Player collider leaving the trigger resets Bian to 0, matching the 0.02 set on
            // entry.
            connect.GetComponent<MeshRenderer>().materials[0].SetFloat("Bian", 0);
        }
    }
}
