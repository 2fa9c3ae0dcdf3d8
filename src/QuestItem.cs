/*
 * One goal entry in the mission UI. It shows a sprite and a target count, then the remaining count
 * as progress is reported, and a check mark once the goal is met. Setup goes through SetQuestItem
 * and progress through SetQuestItemCollected(int). CheckCompleted then compares collected with
 * quantity.
 */
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class QuestItem : MonoBehaviour
{
    [HideInInspector]
    public MissionType missionType;
    [HideInInspector]
    public Sprite sprite;
    [HideInInspector]
    public int quantity;
    [HideInInspector]
    public int collected;
    [HideInInspector]
    public bool isCompleted;
    [HideInInspector]
    public JewelsType jewelType;
    public Image questImage;
    public TextMeshProUGUI questQuantity;
    public Image checkMark;
    // Start is called before the first frame update
    void Start()
    {
    }
    /// <summary>
    /// Sets the Image on this same GameObject, not questImage, so the prefab needs an Image
    /// component on its root.
    /// </summary>
    public void SetSprite(Sprite s)
    {
        this.sprite = s;
        this.GetComponent<Image>().sprite = s;
    }
    public void SetQuestItem(Sprite s, int q)
    {

        SetSprite(s);
        this.quantity = q;
        this.questQuantity.text = q.ToString();
    }

    /// <summary>
    /// Behaves the same as SetQuestItem; collected is left unchanged.
    /// </summary>
    public void SetQuestItemCollected(Sprite s, int total)
    {
        SetSprite(s);
        this.quantity = total;
        this.questQuantity.text = total.ToString();
    }
    /// <summary>
    /// Shows what is left: with quantity 10, a value of 4 shows 6, and a value of 10 or more clears
    /// the text.
    /// </summary>
    public void SetQuestItemCollected(int value)
    {
        this.collected = value;
        var val = quantity - collected;
        if (val > 0)
        {
            this.questQuantity.text = val.ToString();
        }
        else
        {
            questQuantity.text = string.Empty;
        }
    }

    public void SetJewelType(JewelsType type)
    {
        this.jewelType = type;
    }
    public void SetComplete(bool done)
    {
        this.checkMark.gameObject.SetActive(done);
    }
    /// <summary>
    /// Only ever sets isCompleted to true; a lower collected value later does not reset it or hide
    /// the check mark.
    /// </summary>
    public void CheckCompleted()
    {
        if (collected >= quantity)
        {
            isCompleted = true;
            SetComplete(isCompleted);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
