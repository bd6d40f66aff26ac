using UnityEngine;

/// <summary>
/// Shows a shark's skills on the shop's bars. The values are set per shark in the Inspector.
/// </summary>
public class UpdateSkills : MonoBehaviour
{
    public int[] health;
    public int[] energy;
    public int[] food;
    public Bar healthBar;
    public Bar energyBar;
    public Bar foodBar;

    public void LoadPP(int shark)
    {
        healthBar.SetCurrent(health[shark]);
        energyBar.SetCurrent(energy[shark]);
        foodBar.SetCurrent(food[shark]);
    }
}
