using UnityEngine;

/// @brief 싱글톤 MonoBehaviour
public class HSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T m_Instance;

    /// @brief I프로퍼티
    public static T I
    {
        get
        {
            if( null == m_Instance )
            {
                // The lookup happens on first access. A missing object returns null, which is not
                // cached, so later calls search again.
                m_Instance = FindObjectOfType( typeof( T ) ) as T;

                if( null == m_Instance )
                {
                    return default( T );
                }
            }

            return m_Instance;
        }
    }
}
