/*
 * Fills the R&D room with staff from the static RandD_StaffList, which is shared by every
 * instance. Start runs as a coroutine and fills eight seats in list order: entry 0 goes to seat 1,
 * entry 7 to seat 8. For each entry, it first writes the entry's Number to a static field on
 * Staff_Male_Manager or Staff_Female_Manager, then instantiates the matching prefab as a child of
 * the seat. It waits one frame between seats, so each static write and spawn lands in its own
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Token: 0x020000F6 RID: 246
public class RandD_StaffManager : MonoBehaviour
{
	// Token: 0x0600098E RID: 2446 RVA: 0x00037308 File Offset: 0x00035508
	private System.Collections.IEnumerator Start()
	{
		// An empty list skips the whole body, so no frames are yielded. Entries after the eighth
		// are never read, so they get no seat.
		if (RandD_StaffManager.RandD_StaffList.Count > 0)
		{
			if (RandD_StaffManager.RandD_StaffList.Count >= 1)
			{
				// The match is exact and case-sensitive. An entry whose sex is neither "male" nor
				// "female" (null included, since == returns false) leaves its seat empty but still
				// uses up that index.
				if (RandD_StaffManager.RandD_StaffList[0].sex == "male")
				{
					// A single static slot is overwritten for every male spawn. For the list [male
					// 4, female 7, male 2], StaffNumber is 4 when seat 1 spawns and 2 when seat 3
					// spawns, while femaleStaffNumber is 7 for seat 2.
					Staff_Male_Manager.StaffNumber = RandD_StaffManager.RandD_StaffList[0].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffMale, this.RandD_Seat1);
				}
				if (RandD_StaffManager.RandD_StaffList[0].sex == "female")
				{
					Staff_Female_Manager.femaleStaffNumber = RandD_StaffManager.RandD_StaffList[0].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffFemale, this.RandD_Seat1);
				}
			}
			// This frame wait runs whether or not the next seat is filled. With three entries,
			// seats 4 to 8 spawn nothing, but the coroutine still spends the remaining yields
			// before it ends.
			yield return null;
			if (RandD_StaffManager.RandD_StaffList.Count >= 2)
			{
				if (RandD_StaffManager.RandD_StaffList[1].sex == "male")
				{
					Staff_Male_Manager.StaffNumber = RandD_StaffManager.RandD_StaffList[1].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffMale, this.RandD_Seat2);
				}
				if (RandD_StaffManager.RandD_StaffList[1].sex == "female")
				{
					Staff_Female_Manager.femaleStaffNumber = RandD_StaffManager.RandD_StaffList[1].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffFemale, this.RandD_Seat2);
				}
			}
			yield return null;
			if (RandD_StaffManager.RandD_StaffList.Count >= 3)
			{
				if (RandD_StaffManager.RandD_StaffList[2].sex == "male")
				{
					Staff_Male_Manager.StaffNumber = RandD_StaffManager.RandD_StaffList[2].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffMale, this.RandD_Seat3);
				}
				if (RandD_StaffManager.RandD_StaffList[2].sex == "female")
				{
					Staff_Female_Manager.femaleStaffNumber = RandD_StaffManager.RandD_StaffList[2].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffFemale, this.RandD_Seat3);
				}
			}
			yield return null;
			if (RandD_StaffManager.RandD_StaffList.Count >= 4)
			{
				if (RandD_StaffManager.RandD_StaffList[3].sex == "male")
				{
					Staff_Male_Manager.StaffNumber = RandD_StaffManager.RandD_StaffList[3].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffMale, this.RandD_Seat4);
				}
				if (RandD_StaffManager.RandD_StaffList[3].sex == "female")
				{
					Staff_Female_Manager.femaleStaffNumber = RandD_StaffManager.RandD_StaffList[3].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffFemale, this.RandD_Seat4);
				}
			}
			yield return null;
			if (RandD_StaffManager.RandD_StaffList.Count >= 5)
			{
				if (RandD_StaffManager.RandD_StaffList[4].sex == "male")
				{
					Staff_Male_Manager.StaffNumber = RandD_StaffManager.RandD_StaffList[4].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffMale, this.RandD_Seat5);
				}
				if (RandD_StaffManager.RandD_StaffList[4].sex == "female")
				{
					Staff_Female_Manager.femaleStaffNumber = RandD_StaffManager.RandD_StaffList[4].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffFemale, this.RandD_Seat5);
				}
			}
			yield return null;
			if (RandD_StaffManager.RandD_StaffList.Count >= 6)
			{
				if (RandD_StaffManager.RandD_StaffList[5].sex == "male")
				{
					Staff_Male_Manager.StaffNumber = RandD_StaffManager.RandD_StaffList[5].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffMale, this.RandD_Seat6);
				}
				if (RandD_StaffManager.RandD_StaffList[5].sex == "female")
				{
					Staff_Female_Manager.femaleStaffNumber = RandD_StaffManager.RandD_StaffList[5].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffFemale, this.RandD_Seat6);
				}
			}
			yield return null;
			if (RandD_StaffManager.RandD_StaffList.Count >= 7)
			{
				if (RandD_StaffManager.RandD_StaffList[6].sex == "male")
				{
					Staff_Male_Manager.StaffNumber = RandD_StaffManager.RandD_StaffList[6].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffMale, this.RandD_Seat7);
				}
				if (RandD_StaffManager.RandD_StaffList[6].sex == "female")
				{
					Staff_Female_Manager.femaleStaffNumber = RandD_StaffManager.RandD_StaffList[6].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffFemale, this.RandD_Seat7);
				}
			}
			yield return null;
			// Seat 8 is the last index read. The guard means a list of seven or fewer entries
			// leaves this seat empty.
			if (RandD_StaffManager.RandD_StaffList.Count >= 8)
			{
				if (RandD_StaffManager.RandD_StaffList[7].sex == "male")
				{
					Staff_Male_Manager.StaffNumber = RandD_StaffManager.RandD_StaffList[7].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffMale, this.RandD_Seat8);
				}
				if (RandD_StaffManager.RandD_StaffList[7].sex == "female")
				{
					Staff_Female_Manager.femaleStaffNumber = RandD_StaffManager.RandD_StaffList[7].Number;
					UnityEngine.Object.Instantiate<GameObject>(this.StaffFemale, this.RandD_Seat8);
				}
			}
		}
	}

	// Token: 0x040008D5 RID: 2261
	public GameObject StaffMale;

	// Token: 0x040008D6 RID: 2262
	public GameObject StaffFemale;

	// Token: 0x040008D7 RID: 2263
	public static int NumberOfStaffAssigned = 0;

	// Token: 0x040008D8 RID: 2264
	public Transform RandD_Seat1;

	// Token: 0x040008D9 RID: 2265
	public Transform RandD_Seat2;

	// Token: 0x040008DA RID: 2266
	public Transform RandD_Seat3;

	// Token: 0x040008DB RID: 2267
	public Transform RandD_Seat4;

	// Token: 0x040008DC RID: 2268
	public Transform RandD_Seat5;

	// Token: 0x040008DD RID: 2269
	public Transform RandD_Seat6;

	// Token: 0x040008DE RID: 2270
	public Transform RandD_Seat7;

	// Token: 0x040008DF RID: 2271
	public Transform RandD_Seat8;

	// Token: 0x040008E0 RID: 2272
	public static List<RandD_StaffManager.RandD_StaffData> RandD_StaffList = new List<RandD_StaffManager.RandD_StaffData>();

	// Token: 0x020000F8 RID: 248
	[Serializable]
	public class RandD_StaffData
	{
		// Token: 0x040008EA RID: 2282
		public int Number;

		// Token: 0x040008EB RID: 2283
		public string StaffName;

		// Token: 0x040008EC RID: 2284
		public string sex;
	}
}
