/*
 * Declares ReceiveData, a delegate for any void method that takes one string argument.
 */
using UnityEngine;

public delegate void ReceiveData(string str);
