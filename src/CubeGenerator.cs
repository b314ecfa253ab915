/*
 * Sets up a scene in two steps. First it drops numberOfTofuBall tofu balls from y 15 at x between
 * 2 and 5. Then, on the first frame, it places randomly scaled obstacles across thirds of the
 * area.
 */
using UnityEngine;

public class CubeGenerator : MonoBehaviour
{
    float xMax = 17.8f;
    float yMax = 10f;
    public GameObject obstacle;
    public GameObject tofuBall;
    public int numberOfTofuBall;
    float x;
    bool generate = true;
    
    void Start()
    {
        for (int i = 0; i < numberOfTofuBall; i++)
        {
            Instantiate(tofuBall, new Vector3(4 + Random.Range(-2,2), yMax + 5, 0), transform.rotation);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (generate)
        {
            generate = false;
            for (float currentCase = 1.0f / 3.0f; currentCase <= 1; currentCase += 1.0f / 3.0f)
            {
                // Each step takes x within its own third of xMax and y up to that fraction of
                // yMax, so the first third spans x 0 to 5.93 and y 0 to 3.33.
                Vector3 pos = new Vector3(Random.Range(x + (currentCase - 1.0f / 3.0f) * xMax, currentCase * xMax), Random.Range(0, currentCase * yMax), 0);
                GameObject clone = Instantiate(obstacle, pos, transform.rotation);
                Vector3 scale = new Vector3(Random.Range(0.05f, 0.08f), Random.Range(0.05f, 0.08f), 1);
                clone.transform.localScale = scale;
                
            }
        }
    }


}
