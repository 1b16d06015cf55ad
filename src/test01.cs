/*
 * Declares a StateMachineBehaviour subclass with no members.
 */
using UnityEngine;

public class test01 : StateMachineBehaviour {

	
	
}
