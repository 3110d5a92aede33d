using UnityEngine;

/// <summary>
/// Removes itself once its owner is destroyed, so it never outlives the owner.
/// </summary>
public class AI_空格ai : MonoBehaviour
{
    public GameObject 主人;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (主人 == null)
        {
            Destroy(gameObject);
        }
    }
}
