/*
 * Declares an empty class with no members or behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class Extend
{

    
}
