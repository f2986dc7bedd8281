using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows heroes' idle models in a RawImage: the models stand before a camera that renders into
/// the RawImage's texture. ReleaseSourse frees the models, the camera and the texture.
/// </summary>
public class RenderIdleUnit
{
    private const string IdlePath = "PigDream/Idle/{0}";

    public class RenderTexObj
    {
        public GameObject pRoot;
        public Camera pCamera;
        public RenderTexture pTexture;
    }

    public RenderTexObj pRenderTexObj;

    private RawImage mRawImage;
    private List<GameObject> mIdles = new List<GameObject>();

    public RenderIdleUnit(RawImage rawImage)
    {
        mRawImage = rawImage;
        pRenderTexObj = new RenderTexObj();
        pRenderTexObj.pRoot = new GameObject("RenderIdleUnit");
        GameObject camera = new GameObject("Camera");
        camera.transform.SetParent(pRenderTexObj.pRoot.transform, false);
        pRenderTexObj.pCamera = camera.AddComponent<Camera>();
        pRenderTexObj.pTexture = new RenderTexture(512, 512, 24);
        pRenderTexObj.pCamera.targetTexture = pRenderTexObj.pTexture;
        mRawImage.texture = pRenderTexObj.pTexture;
    }

    /// <summary>
    /// Removes the models shown and puts the camera at depth z before where they stand.
    /// </summary>
    public void ClearIdles(float z)
    {
        foreach (GameObject idle in mIdles)
        {
            Object.Destroy(idle);
        }
        mIdles.Clear();
        pRenderTexObj.pCamera.transform.localPosition = new Vector3(0f, 0f, z);
    }

    /// <summary>
    /// Puts the hero's idle model at localPosition before the camera and plays its idle.
    /// </summary>
    public void AddIdle(int roleId, Vector3 localPosition)
    {
        ResGameObject res = ObjectLoader.LoadGameObject(string.Format(IdlePath, roleId), true);
        if (res == null)
        {
            return;
        }
        GameObject idle = Object.Instantiate(res.pPrefab) as GameObject;
        res.Destroy();
        idle.transform.SetParent(pRenderTexObj.pRoot.transform, false);
        idle.transform.localPosition = localPosition;
        Animator animator = idle.GetComponent<Animator>();
        if (animator != null)
        {
            animator.Play("Idle");
        }
        mIdles.Add(idle);
    }

    public void ReleaseSourse()
    {
        Object.Destroy(pRenderTexObj.pRoot);
        pRenderTexObj.pTexture.Release();
        mRawImage.texture = null;
        mIdles.Clear();
    }
}
