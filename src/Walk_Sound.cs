/*
 * Each frame this object's Animator plays Walk while _animator's layer 0 is in the state named
 * _run, and plays Default otherwise.
 */
using UnityEngine;

public class Walk_Sound : MonoBehaviour {
    public Animator _animator;
    [SerializeField]
    private string _run;
    public Animator _thisAnimator;
    void Start()
    {
        _thisAnimator = GetComponent<Animator>();
    }
    void Update()
    {
        if (_animator.GetCurrentAnimatorStateInfo(0).IsName(_run))
        {
            _thisAnimator.Play("Walk");
        }
        else
        {
            _thisAnimator.Play("Default");
        }
    }
}
