using UnityEngine;

[System.Serializable]
public class Convobutton : MonoBehaviour
{
public GameObject MainConvoScript;
public int selectedChoice;
public UnityEngine.UI.Button btn;

public virtual void Start()
{
}
public virtual void Update()
{
// Finds the conversation object by tag and its own Button every frame, and on click or mouse-over
// sends selectedChoice to that object and its ancestors.
MainConvoScript = GameObject.FindGameObjectWithTag("MainConvo");
btn = gameObject.GetComponent<UnityEngine.UI.Button>();
// Removing before adding keeps a single registration even though this runs every frame.
btn.onClick.RemoveListener(OnMouseOver);
btn.onClick.AddListener(OnMouseOver);
}
public virtual void OnMouseOver()
{
MainConvoScript.SendMessage("selectedChoice", selectedChoice);
MainConvoScript.SendMessageUpwards("selectedChoice", selectedChoice);
}
}
