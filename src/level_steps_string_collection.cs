using UnityEngine;

public class level_steps_string_collection : MonoBehaviour
{
    public string[] steps;

    private void Start()
    {

    }

    private void Update()
    {
    }
}
