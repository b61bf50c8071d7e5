using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameInfo : MonoBehaviour
{
    private int levelIndex;

    public List<int> levelList = new List<int>();

    // Awake is called when the script instance is being loaded.
    void Awake() {
        // Survives scene loads, so the visited-level list spans a whole run.
        DontDestroyOnLoad(this.gameObject);
    }

    // Start is called before the first frame update
    void Start(){
        levelIndex = SceneManager.GetActiveScene().buildIndex;        
        addLevel(levelIndex);
    }

    // called when scene has been loaded. (after start())
    void OnLevelWasLoaded(){
        // Every load appends its build index, so reloading a scene adds a duplicate.
        levelIndex = SceneManager.GetActiveScene().buildIndex;
        addLevel(levelIndex);
        
    }

    // Update is called once per frame
    void Update()
    {
        // Level 4 in the list marks a finished run. Back at index 0, the list is reset to just 0.
        if (levelIndex == 0 && isUsed(4)) {
            // a whole run is over: the next Play starts a new one
            levelList.Clear();
            addLevel(levelIndex);
        }
    }

    public void addLevel(int level){
        levelList.Add(level);
    }

    // Return level to play next
    // s = start index
    // e = end index
    public int returnUnusedLevel(){

        // The int Random.Range excludes e, so x is 1, 2 or 3. 4 is returned only once all three
        // are used.
        int x, s = 1, e = 4;
        if (isUsed(1) && isUsed(2) && isUsed(3)) {
            return 4;
        }
        else {
            // The loop ends because the check above guarantees one of 1 to 3 is unused.
            do {
                x = Random.Range(s, e);
            } while (isUsed(x));
        }
        Debug.Log("Going to level" + x);
        return x;
    }

    /*
        We want to see if the random number we 
        generated has been used yet or not.
        Retruns True if it is used
    */
    public bool isUsed(int x) {
        for (int i = 0; i < levelList.Count; i++){
            if (levelList[i] == x)
                return true;
        }
        return false;
    }
}
