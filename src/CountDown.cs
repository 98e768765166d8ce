/*
 * Shows a countdown by enabling only the child object whose name matches the whole seconds left.
 * It counts down only while GameController.i_Turn is 1; otherwise it hides itself and resets. When
 * the time runs out it disables the fire buttons, passes the turn and fades the buttons through
 * FireControlSystem, then deactivates itself with 6 seconds restored.
 */
using UnityEngine;
using System.Collections.Generic;

public class CountDown : MonoBehaviour
{
    private float _time;
    public List<GameObject> lstNumbers = new List<GameObject>();
    private FireControlSystem FC;


	// Use this for initialization
	void Start ()
    {
        FC = GameObject.Find("FireControlSystem").GetComponent<FireControlSystem>();
        _time = 6;
        for (int i = 0; i < transform.childCount; i++)
        {
            lstNumbers.Add(transform.GetChild(i).gameObject);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(_time > 0)
        {
            if(GameController.i_Turn == 1)
            {
                _time -= Time.deltaTime;
            }
            else
            {
                // Any other turn value cancels the countdown and restores the full 6 seconds.
                Free_Time();
            }
        }
        else if(_time <= 0)
        {
            FC.Active_Button(false);
            FC.Next_Turn();
            FC.Fade("Fade");
            gameObject.SetActive(false);
            _time = 6;
        }
        // The cast truncates, so 4.7 seconds left shows the child named 4.
        int itime = (int)_time;
        Active(itime.ToString());
	}

    //Hien thi so giay
    private void Active(string digit)
    {
        for (int i = 0; i < lstNumbers.Count; i++)
        {
            if(digit == lstNumbers[i].name)
            {
                lstNumbers[i].gameObject.SetActive(true);
            }
            else
            {
                lstNumbers[i].gameObject.SetActive(false);
            }
        }
    }

    private void Free_Time()
    {
        gameObject.SetActive(false);
        _time = 6;
    }
}
