/*
 * Forwards this button's choice index to the object tagged MainConvo when clicked, re-reading the
 * Button and the target and rebinding the handler every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

public class ConvoButton : MonoBehaviour
{
    public GameObject MainConvoScript;

    public int selectedChoice;

    public Button btn;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        btn = gameObject.GetComponent<Button>();
        // Removing the handler before adding it keeps a single registration even though this runs
        // every frame.
        btn.onClick.RemoveListener(OnMouseOver);
        btn.onClick.AddListener(OnMouseOver);

        MainConvoScript = GameObject.FindGameObjectWithTag("MainConvo");
    }

    private void OnMouseOver()
    {
        if (Input.GetMouseButtonUp(0))
        {
            MainConvoScript.SendMessage("selectedChoice", selectedChoice);
            Debug.Log("Sent");
        }
    }
}
