using UnityEngine;

public class EnemyTrack2 : MonoBehaviour
{
    public GameObject endLevelTrigger;
    public int childCnt;

    // Start is called before the first frame update
    void Start()
    {
        childCnt = this.transform.childCount;

    }

    // Update is called once per frame
    void Update()
    {
        childCnt = this.transform.childCount;

        // Reports the objective once every child enemy is gone, and again every frame after that.
        if (childCnt <= 0) {
            endLevelTrigger.GetComponent<Level2Complete>().objectiveMet();
        }
    }

    public void updateChildCount() {
        return;
    }
}
