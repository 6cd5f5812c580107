/*
 * Keeps integers and floats in lists of entries, each paired with a check code made by XORing the
 * value's memory address, the stored value and a per-container key. AddValue appends an entry and
 * computes its code, SetValue overwrites the value and recomputes the code, and GetValue
 * recomputes and compares before returning. A value changed in memory without going through
 * SetValue therefore no longer matches its code. On its first mismatch a container broadcasts
 * HackingDectedMessage to every GameObject that has an active script. HUserFloats does the same
 * with floats held as 16.16 fixed-point integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;

namespace TalsaRa
{
    /// <summary>
    /// One stored entry: tValue is the value, tCompare its check code, and nIndex its list position
    /// at insertion, which stays equal to its index because entries are only ever appended.
    /// </summary>
    public class HUserSecurity<T>
    {
        public int nIndex;
        public T tCompare;
        public T tValue;

        public HUserSecurity()
        {

        }
    }

    public class HUserInts : MonoBehaviour
    {

        public List<HUserSecurity<int>> HSInfo;
        private int nConvertValue;

        /// <summary>
        /// Set on the first mismatch and never cleared, so each container sends the detection
        /// message at most once.
        /// </summary>
        private bool bDetect = false;

        /// <summary>
        /// The key has to be set before any AddValue, since every check code mixes it in.
        /// </summary>
        public HUserInts(int nValue)
        {
            HSInfo = new List<HUserSecurity<int>>();

            SetConvertValue(nValue);
        }

        private void SetConvertValue(int nValue)
        {
            nConvertValue = nValue;
        }


        public void AddValue(int nValue)        // 값 추가
        {
            HUserSecurity<int> HTemp = new HUserSecurity<int>();
            HTemp.nIndex = HSInfo.Count;
            HTemp.tValue = nValue;
            // The check code holds the entry's address, so the entry stays pinned: .NET's garbage
            // collector moves objects, which would break every check after a collection.
            GCHandle.Alloc(HTemp, GCHandleType.Pinned);
            unsafe
            {
                fixed (int* p1 = &HTemp.tValue)
                {
                    // Example with address 0x1000, value 5 and key 3: 0x1000^5^3 gives 0x1006; if
                    // memory is edited to 7, the check yields 0x1004 and the mismatch is caught.
                    HTemp.tCompare = (int)p1 ^ HTemp.tValue ^ nConvertValue;
                }
            }
            HSInfo.Add(HTemp);
        }

        public bool SetValue(int nIndex, int nValue)
        {
            if (nIndex < 0 || nIndex >= HSInfo.Count)
                return false;

            // The value is written first so the new code covers the new value; the address used
            // stays the same because the entry is pinned.
            HSInfo[nIndex].tValue = nValue;
            unsafe
            {
                fixed (int* p1 = &HSInfo[nIndex].tValue)
                {
                    HSInfo[nIndex].tCompare = (int)p1 ^ HSInfo[nIndex].tValue ^ nConvertValue;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the value at nIndex; an out-of-range index returns 0, as SetValue changes nothing
        /// there. A check code that no longer matches marks the container as detected and, the first
        /// time, sends HackingDectedMessage to every script.
        /// </summary>
        public int GetValue(int nIndex)
        {
            if (nIndex < 0 || nIndex >= HSInfo.Count)
                return 0;

            CheckValue(HSInfo[nIndex]);
            return HSInfo[nIndex].tValue;
        }

        private void CheckValue(HUserSecurity<int> HInfo)
        {
            unsafe
            {
                fixed (int* p1 = &HInfo.tValue)
                {
                    // Recomputes the code from the current address and value; once bDetect is set,
                    // further mismatches are ignored.
                    if (HInfo.tCompare != ((int)p1 ^ HInfo.tValue ^ nConvertValue) && bDetect == false)
                    {
                        bDetect = true;
                        SendResponseMessage("HackingDectedMessage");
                    }
                }
            }
        }

        /// <summary>
        /// After this HSInfo is null, so any later call on the container throws
        /// NullReferenceException.
        /// </summary>
        private void OnDestroy()
        {
            HSInfo.Clear();
            HSInfo = null;
        }



        public void SendResponseMessage(string methodString, params object[] parameters)
        {

            // The set keeps each GameObject once even when it has several scripts, and SendMessage
            // then reaches every MonoBehaviour on that object.
            HashSet<GameObject> setObject = new HashSet<GameObject>();

            Component[] components = (Component[])FindObjectsOfType(typeof(MonoBehaviour));
            for (int i = 0; i < components.Length; i++)
                setObject.Add(((MonoBehaviour)components[i]).gameObject);

            foreach (GameObject obj in setObject)
            {
                // A single argument is passed on its own; otherwise the whole array goes as one
                // argument. DontRequireReceiver lets objects without the method be skipped without
                // an error.
                if (parameters != null && parameters.Length == 1)
                    obj.SendMessage(methodString, parameters[0], SendMessageOptions.DontRequireReceiver);
                else
                    obj.SendMessage(methodString, parameters, SendMessageOptions.DontRequireReceiver);
            }

            setObject.Clear();
            setObject = null;
        }

    }

    public class HUserFloats : MonoBehaviour
    {
        private List<HUserSecurity<int>> HSInfo;
        private int nConvertValue;

        private bool bDetect = false;

        public HUserFloats(int nValue)
        {
            HSInfo = new List<HUserSecurity<int>>();

            SetConvertValue(nValue);
        }

        private void SetConvertValue(int nValue)
        {
            nConvertValue = nValue;
        }


        public void AddValue(float fValue)        // 값 추가
        {
            HUserSecurity<int> HTemp = new HUserSecurity<int>();
            HTemp.nIndex = HSInfo.Count;
            HTemp.tValue = FToFix(fValue); ;
            // Pinned for the same reason as in HUserInts.AddValue.
            GCHandle.Alloc(HTemp, GCHandleType.Pinned);
            unsafe
            {
                fixed (int* p1 = &HTemp.tValue)
                {
                    HTemp.tCompare = (int)p1 ^ (HTemp.tValue = FToFix(fValue)) ^ nConvertValue;
                }
            }
            HSInfo.Add(HTemp);
        }

        public bool SetValue(int nIndex, float fValue)
        {
            if (nIndex < 0 || nIndex >= HSInfo.Count)
                return false;

            HSInfo[nIndex].tValue = FToFix(fValue);
            unsafe
            {
                fixed (int* p1 = &HSInfo[nIndex].tValue)
                {
                    HSInfo[nIndex].tCompare = (int)p1 ^ HSInfo[nIndex].tValue ^ nConvertValue;
                }
            }
            return true;
        }

        /// <summary>
        /// Converts to 16.16 fixed point, truncating toward zero: 1.5 becomes 98304 and -1.5
        /// becomes -98304. Steps are 1/65536, and only magnitudes below 32768 fit in an int.
        /// </summary>
        private int FToFix(float fValue)
        {
            return (int)(fValue * 65536);
        }

        /// <summary>
        /// The division is done in float and only then widened to double, so 98304 gives 1.5.
        /// </summary>
        private double FixToF(int nValue)
        {
            return nValue / 65536.0f;
        }

        /// <summary>
        /// Reverses FToFix after the check, so a stored 0.1 comes back as about 0.09999, because
        /// 6553.6 was truncated to 6553.
        /// </summary>
        public float GetValue(int nIndex)
        {
            if (nIndex < 0 || nIndex >= HSInfo.Count)
                return 0.0f;

            CheckValue(HSInfo[nIndex]);
            return (float)FixToF(HSInfo[nIndex].tValue);
        }

        private void CheckValue(HUserSecurity<int> HInfo)
        {
            unsafe
            {
                fixed (int* p1 = &HInfo.tValue)
                {
                    if (HInfo.tCompare != ((int)p1 ^ HInfo.tValue ^ nConvertValue) && bDetect == false)
                    {
                        bDetect = true;
                        SendResponseMessage("HackingDectedMessage");
                    }
                }
            }
        }

        private void OnDestroy()
        {
            HSInfo.Clear();
            HSInfo = null;
        }



        /// <summary>
        /// The same broadcast as in HUserInts, kept private here.
        /// </summary>
        private void SendResponseMessage(string methodString, params object[] parameters)
        {

            HashSet<GameObject> setObject = new HashSet<GameObject>();

            Component[] components = (Component[])FindObjectsOfType(typeof(MonoBehaviour));
            for (int i = 0; i < components.Length; i++)
                setObject.Add(((MonoBehaviour)components[i]).gameObject);

            foreach (GameObject obj in setObject)
            {
                if (parameters != null && parameters.Length == 1)
                    obj.SendMessage(methodString, parameters[0], SendMessageOptions.DontRequireReceiver);
                else
                    obj.SendMessage(methodString, parameters, SendMessageOptions.DontRequireReceiver);
            }

            setObject.Clear();
            setObject = null;
        }


    }
}
