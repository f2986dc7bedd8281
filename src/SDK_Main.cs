/*
 * OnLibaoTanchu reads the Player singleton's libao_C flag, and the block it guards is empty.
 */
using UnityEngine;

    public class SDK_Main : MonoBehaviour
    {
        public void OnLibaoTanchu()
        {
            if (Player.GetInstance().libao_C)
            {
            }
        }
    }
