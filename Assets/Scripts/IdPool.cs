/*
 * Hands out ids 0 to 999 from the front of a list. PushId returns ids to the back and CheckId
 * withdraws a given one, and popping an empty pool throws.
 */
using UnityEngine;
using System.Collections.Generic;

public class IdPool {
	List<int> pool = new List<int>();
	int maxIndex = 1000;
	public IdPool() {
		Reset();
	}
	public void Reset() {
		pool.Clear();
		for(int i = 0; i < maxIndex; i++) {
			PushId(i);
		}
	}
	public void PushId(int id) {
		pool.Add(id);
	}
	public int PopId() {
		int id = pool[0];
		pool.RemoveAt(0);
		return id;
	}
    public void CheckId(int id)
    {
        pool.Remove(id);
    }
}
