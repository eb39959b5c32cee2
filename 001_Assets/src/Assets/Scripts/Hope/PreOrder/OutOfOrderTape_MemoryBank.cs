/*
 * Hides or shows a tape or memory bank object, recording its state in the shared decor list at the
 * index given by its enum value.
 */
using System;
using UnityEngine;

public class OutOfOrderTape_MemoryBank : MonoBehaviour
{
   
    public enum Type 
    { 
        OutOfOrderTape,
        MemoryBank,
    }

    public Type Ttype;

    public void DisableSelf () 
    {
        if (Ttype == Type.OutOfOrderTape) 
        {
            if (OverworldObjectManager.Decor.Count != 0)
            {
                // Writing 1 at index 0 keeps the tape hidden, since EnableSelf shows it only while
                // that entry is 0.
                OverworldObjectManager.Decor[(int)Ttype].Number = 1;
            }
        }
        else if (Ttype == Type.MemoryBank) 
        {
            if (OverworldObjectManager.Decor.Count != 0)
            {
                // Index 1 gets 4, the value EnableSelf checks to keep the memory bank hidden.
                OverworldObjectManager.Decor[(int)Ttype].Number = 4;
            }
        }
        
        gameObject.SetActive(false);
    }

    public void EnableSelf()
    {
        if (Ttype == Type.OutOfOrderTape)
        {
            if (OverworldObjectManager.Decor.Count == 0 || OverworldObjectManager.Decor[(int)Ttype].Number == 0)
            {
                gameObject.SetActive(true);
            }
        }        
        else if (Ttype == Type.MemoryBank)
        {
            if (OverworldObjectManager.Decor.Count == 0 || OverworldObjectManager.Decor[(int)Ttype].Number != 4)
            {
                gameObject.SetActive(true);
            }
        }
    }
}
