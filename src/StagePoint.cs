/*
 * Ends the stage when a collider whose parent is tagged Player enters. It disables its own
 * BoxCollider so it fires once, hides the gameplay UI, starts music track 1, sets the game
 * manager's ad index and flow flags, then pauses and calls Pass. It then swaps its child 0 for
 * child 1 and destroys itself two seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//终点
public class StagePoint : MonoBehaviour
{
    private void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.parent)
        {
            if (other.transform.parent.CompareTag("Player"))
            {
                GetComponent<BoxCollider>().enabled = false;
                UIManager.instance.etcUI.SetActive(false);
                UIManager.instance.PassGameHideUI();
                MyGameManager.instance.Audio.GetComponent<AudioManager>().StartBGM(1);
                MyGameManager.instance.openADIndex = 4;
                MyGameManager.instance.isEnterNextLevel = false;
                MyGameManager.instance.isDirectorSelect = false;
                MyGameManager.instance.GamePause();
                MyGameManager.instance.Pass();
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                gameObject.transform.GetChild(1).gameObject.SetActive(true);
                Invoke("DestoryDes", 2);
            }
        }
    }

    private void DestoryDes()
    {
        Destroy(gameObject);
    }
}
