/*
 * Cycles this object's sprite every 0.5 s through type4SpirteList.
 */
using UnityEngine;

public class type4Script : MonoBehaviour
{

    public Sprite[] type4SpirteList;
    private int textureCount;

    // Use this for initialization
    void Start()
    {
        
        // Changes show indices 1, 2, 3, 4, 0 and then repeat, so the list needs at least five
        // sprites.
        textureCount = 1;
        Invoke("changeTexture", 0.5f);
    }

    public void changeTexture()
    {
        gameObject.transform.GetComponent<SpriteRenderer>().sprite = type4SpirteList[textureCount];

        if (textureCount < 4)
            textureCount++;
        else
        {
            textureCount = 0;
        }
        Invoke("changeTexture", 0.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
