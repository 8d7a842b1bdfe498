using UnityEngine;

//Gate occupancy. The airport script marks the gates a level does not have as taken, so they are never assigned.
public static class GateManager {
	public class Gate {
		public bool taken;
	}

	public static Gate gate1, gate2, gate3, gate4, gate5, gate6, gate7, gate8, gate9, gate10, gate11, gate12;

	static Gate[] gates() {
		// Index n-1 holds gate n; initialize must run first or every entry is null.
		return new Gate[] { gate1, gate2, gate3, gate4, gate5, gate6, gate7, gate8, gate9, gate10, gate11, gate12 };
	}

	public static void initialize() {
		gate1 = new Gate(); gate2 = new Gate(); gate3 = new Gate(); gate4 = new Gate();
		gate5 = new Gate(); gate6 = new Gate(); gate7 = new Gate(); gate8 = new Gate();
		gate9 = new Gate(); gate10 = new Gate(); gate11 = new Gate(); gate12 = new Gate();
	}

	//Called when an arrival reaches its parking queue: apron 1 is gates 1-5, apron 2 gates 6-9; Seattle's arrivals use any of its 12 gates.
	public static void assignAvailableGate(GameObject aircraft) {
		Aircraft ac = aircraft.GetComponent<Aircraft>();
		Gate[] all = gates();
		int first = 1, last = 12;
		if (GameManager.airport != Airport.Seattle) {
			// Any apron value other than 2 uses gates 1-5.
			first = (ac.apron == 2) ? 6 : 1;
			last = (ac.apron == 2) ? 9 : 5;
		}
		for (int n = first; n <= last; n++) {
			if (!all[n - 1].taken) {
				all[n - 1].taken = true;
				ac.gate = n;
				// A speed of 0 means the aircraft was held at the queue, so it gets taxi speed
				// back; any other assigned speed is kept.
				if (ac.speedAssigned == 0) {
					ac.speedAssigned = ac.taxiSpeed;
				}
				ac.aircraftPath.addGateWaypoints();
				return;
			}
		}
		//Every gate is busy: hold at the parking queue and ask again
		ac.speedAssigned = 0;
		ac.Invoke("assignAvailableGate", 1f);
	}

	public static void makeGateAvailable(GameObject aircraft) {
		// Expects ac.gate to have been set by assignAvailableGate, so it is in 1-12.
		gates()[aircraft.GetComponent<Aircraft>().gate - 1].taken = false;
	}
}
