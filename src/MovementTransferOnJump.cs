/*
 * Declares four modes, backed by Int32, for transferring movement when jumping.
 */
using System;
using UnityEngine;

[Serializable]
public enum MovementTransferOnJump : Int32
{
    None = 0,
    InitTransfer = 1,
    PermaTransfer = 2,
    PermaLocked = 3
}
