/// <summary>
/// Base of the plain (non-MonoBehaviour) singletons: the instance is made on first use.
/// </summary>
public class SingletonNoMono<T> where T : class, new()
{
    private static T mInstance;

    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new T();
            }
            return mInstance;
        }
    }
}
