using UnityEngine;
using UnityEngine.UI;
public class healthBar : MonoBehaviour
{

    public Slider healthSlider;
    public Text healthValue;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Sets the range before the value, because the slider clamps to its max.
    /// </summary>
    public void setValues (int maxHealth) {
        this.healthSlider.maxValue = maxHealth;
        this.healthSlider.value = maxHealth;
        this.healthValue.text = maxHealth.ToString();
    }

    public void updateHealth (int health) {
        // The slider clamps negative health to its minimum, but the text shows the raw number.
        this.healthSlider.value = health;
        this.healthValue.text = health.ToString();
    }
}
