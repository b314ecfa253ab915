/*
 * Reacts to 2D trigger contacts with objects tagged "Pointillé" and counts every such contact in
 * countPoint. On the first such contact it finds the entry of Points that sits at the collider's
 * position and turns that point red.
 */
using UnityEngine;

public class LineScript : MonoBehaviour
{
    public int countPoint;
    bool firstPoint = true;

    public GameObject[] Points;

    int ID;

    bool ordreCroissant;

    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("Coucou");
        if (collision.tag == "Pointillé")
        {
            Debug.Log(collision);
            if (firstPoint)
            {
                Debug.Log(firstPoint);
                // Cleared before the search, so later contacts skip the lookup even when no point
                // matched.
                firstPoint = false;
                for (int i = 0; i < Points.Length; i++)
                {
                    Debug.Log(i);
                    // Positions must match within Unity's small Vector3 equality tolerance, so a
                    // point offset from its collider is not found and ID stays 0.
                    if (Points[i].transform.position == collision.transform.position)
                    {
                        ID = i;
                        Points[i].gameObject.GetComponent<SpriteRenderer>().color = Color.red;
                    }
                }

                
            }
            else if (ID == ID + 1)
            {
                ordreCroissant = true;
                ID = ID + 1;
            }
            countPoint++;
            if (ordreCroissant)
            {
                if (firstPoint == false)
                {
                    if (ID == ID + 1)
                    {
                        ID = ID + 1;
                    }
                }
            }
            
            if (ordreCroissant == false)
            {
                if (firstPoint == false)
                {
                    if (ID == ID - 1)
                    {
                        ID = ID - 1;
                    }
                }
            }

        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        
    }

}
