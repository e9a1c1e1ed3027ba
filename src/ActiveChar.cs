/*
 * Shows only the character chosen on an earlier screen. Awake caches the four character objects
 * and the three left-eye objects by name. Start then reads the character flags on GameManager and
 * deactivates every other character and every eye object that does not belong to the chosen one.
 * The first true flag, checked in order 1 to 4, decides which character stays; if none is true,
 * nothing is hidden.
 */
using UnityEngine;

public class ActiveChar : MonoBehaviour
{
    GameObject char1;
    GameObject char2;
    GameObject char3;
    GameObject char4;
    GameObject char14leftEye;
    GameObject char2leftEye;
    GameObject char3leftEye;

    /// <summary>
    /// The lookups happen in Awake, before any of these objects is deactivated, because
    /// GameObject.Find does not return inactive objects.
    /// </summary>
    void Awake()
    {
        char1 = GameObject.Find("Char1");
        char2 = GameObject.Find("Char2");
        char3 = GameObject.Find("Char3");
        char4 = GameObject.Find("Char4");
        char14leftEye = GameObject.Find("leftEye14");
        char2leftEye = GameObject.Find("char2lefteye");
        char3leftEye = GameObject.Find("char3leftEye");


    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("char1" + GameManager.Instance.character1);
        Debug.Log("char2" + GameManager.Instance.character2);
        Debug.Log("char3" + GameManager.Instance.character3);
        Debug.Log("char4" + GameManager.Instance.character4);



        // Characters 1 and 4 share the leftEye14 object, so the first and fourth branches both
        // keep it and hide the other two eyes.
        if (GameManager.Instance.character1)
        {

            char2.SetActive(false);
            char3.SetActive(false);
            char4.SetActive(false);

            char2leftEye.SetActive(false);
            char3leftEye.SetActive(false);
        }
        else if (GameManager.Instance.character2)
        {

            char1.SetActive(false);
            char3.SetActive(false);
            char4.SetActive(false);
            char14leftEye.SetActive(false);
            char3leftEye.SetActive(false);
        }
        else if (GameManager.Instance.character3)
        {

            char1.SetActive(false);
            char2.SetActive(false);
            char4.SetActive(false);
            char14leftEye.SetActive(false);
            char2leftEye.SetActive(false);
        }
        else if (GameManager.Instance.character4)
        {

            Debug.Log("4th character");
            char1.SetActive(false);
            char2.SetActive(false);
            char3.SetActive(false);
            char2leftEye.SetActive(false);
            char3leftEye.SetActive(false);
        }
     

    }

    // Update is called once per frame
    void Update()
    {

    }
}
