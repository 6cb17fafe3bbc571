/*
 * Prints a message each frame that names the current State, which starts as Idle; Attack has no
 * case of its own and reaches the default message.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnumAndSwitchExample : MonoBehaviour
{
    public enum State { Idle, Move, Attack };
    public State myState;
    void Start()
    {
        myState = State.Idle;
    }

    // Update is called once per frame
    void Update()
    {
        switch(myState)
        {
            case State.Idle:
                print("It's idelling.");
                break;
            case State.Move:
                print("It's moving.");
                break;
            default:
                print("That's the devault.");
                break;
        }
    }
}
