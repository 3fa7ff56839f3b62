/*
 * Caches any Unity Object by name, pruned by a check flag. A pass calls ResetCheck, then GetBuffer
 * or GetSetBuffer for every entry that should stay, then ClearChecked, which removes the rest;
 * Clear empties the cache at once. Lookups scan the list linearly and match the first entry with
 * that name.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstanceBuffers
{
    List<Buffers> buffer = new List<Buffers>();
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Clear()
    {
        buffer.Clear();
    }
    public void ResetCheck()
    {
        for (int i = 0; i < buffer.Count; i++)
        {
            buffer[i].check = false;
        }
    }
    public void ClearChecked()
    {
        // Removal waits for a second loop so the scan never runs over a list it is changing.
        List<Buffers> removeList = new List<Buffers>();
        for (int i = 0; i < buffer.Count; i++)
        {
            if(buffer[i].check == false)
            {
                removeList.Add(buffer[i]);
            }
        }
        for (int i = 0; i < removeList.Count; i++)
        {
            buffer.Remove(removeList[i]);
        }
    }

    public void SetBuffer(string n ,Object d)
    {
        var data = buffer.Find(a => a.name == n);
        // When the name already exists nothing changes: the stored object is kept and its check
        // flag is not set.
        if(data == null)
        {
            var buf = new Buffers();
            buf.name = n;
            buf.data = d;
            buf.check = true;
            buffer.Add(buf);
        }
    }

    /// <summary>
    /// Presence test only; an entry probed this way keeps its flag unset and is still removed by
    /// ClearChecked.
    /// </summary>
    public bool IsBuffer(string n)
    {
        var data = buffer.Find(a => a.name == n);
        return data != null;
    }

    /// <summary>
    /// On a miss it returns null and adds nothing, unlike GetSetBuffer.
    /// </summary>
    public Buffers GetBuffer(string n)
    {
        var data = buffer.Find(a => a.name == n);
        if(data != null)
        {
            data.check = true;
            return data;
        }
        else
        {
            return null;
        }
    }
    public Buffers GetSetBuffer(string n, Object d)
    {
        var data = buffer.Find(a => a.name == n);
        if (data == null)
        {
            var buf = new Buffers();
            buf.name = n;
            buf.data = d;
            buf.check = true;
            buffer.Add(buf);
            data = buf;
        }
        else
        {
            data.check = true;
        }
        return data;
    }

    public class Buffers
    {
        public string name;
        public Object data;
        public bool check;
    }

}
