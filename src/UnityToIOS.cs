using System.Runtime.InteropServices;
 
public class UnityToIOS
{
#if UNITY_IOS && !UNITY_EDITOR   
    [DllImport("__Internal")]
    private static extern string getIDFA_IOS();

    [DllImport("__Internal")]
    private static extern bool isPhoneX_IOS();
    [DllImport("__Internal")]
    private static extern void CallStatic_IOS(char[] methodName, char[] jsonStr);
        
#endif

    public static string getIDFA()
    {
#if UNITY_IOS && !UNITY_EDITOR
        return getIDFA_IOS();
#else
        UnityEngine.Debug.Log("call getIDFA");
        return string.Empty;
#endif      
    }

    public static bool isPhoneX()
    {
#if UNITY_IOS && !UNITY_EDITOR
        return isPhoneX_IOS();
#else
       UnityEngine.Debug.Log("call isPhoneX");
       return false;
#endif      
    }
    
    public static void CallStatic(string methodName, string jsonStr)
    {
#if UNITY_IOS && !UNITY_EDITOR
        CallStatic_IOS(methodName.ToCharArray(), jsonStr.ToCharArray());
#else
       UnityEngine.Debug.Log("CallStatic methodName=" + methodName + " jsonStr=" + jsonStr); 
#endif      
    }
}
