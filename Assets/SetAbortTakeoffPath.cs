/*
 * Turns an aircraft whose takeoff is being aborted into one rolling out on the runway.
 * setAbortTakeoffPath first picks a case from GameManager.airport and the current path's path
 * string, retires the old departure path (inactive, waypoints cleared, destroyPath) and attaches a
 * matching arrival path component to the same GameObject. It then removes the approach and
 * deceleration waypoints from that new path, puts the aircraft in the landing-roll phase with a
 * speed, heading and exit distance taken from its current state, and charges the abort to the
 * airport script's takeoff count, score and passenger satisfaction. The order matters: every line
 * after the switch reads fields of whatever component ac.aircraftPath points to, so the swap has
 * to finish first.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Declared as a MonoBehaviour but holds no fields and only a static method, so callers reach it
/// through the class name without needing an instance in the scene.
/// </summary>
public class SetAbortTakeoffPath: MonoBehaviour {
	/// <summary>
	/// Requires ac.aircraftPath to be non-null on entry, because each inner switch reads its path
	/// string before any check. If the airport matches no case, or the path string matches no label
	/// for that airport, no swap happens and every step after the switch runs on the existing path
	/// unchanged.
	/// </summary>
	public static void setAbortTakeoffPath(Aircraft ac) {
		// The outer switch picks the airport and each inner switch picks the arrival component
		// from the departure path's name, so the runway the aircraft aborted on decides which
		// arrival path it rolls out along.
		switch (GameManager.airport) {
			// Boston
			case Airport.Boston:
			// Boston maps one to one on runway label: for example "Dep_33L" gets Path_BO_Arr_33L.
			switch (ac.aircraftPath.path) {
				case "Dep_04L": {
					// The old path is marked inactive and emptied before destroyPath runs, and the
					// field is then pointed at a component added to the aircraft's own GameObject.
					// Unity runs a new component's Awake inside AddComponent when the object is
					// active, but any Start waits for a later frame, after this call has already
					// read the new path's fields.
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					// Each case block follows the same four steps as the first, and only the
					// arrival type differs.
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_04L>();
					break;
				}
				case "Dep_04R": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_04R>();
					break;
				}
				case "Dep_09": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_09>();
					break;
				}
				case "Dep_32": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_32>();
					break;
				}
				case "Dep_33L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_33L>();
					break;
				}
				case "Dep_27": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_27>();
					break;
				}
			}
			break;
			// Castlegar
			case Airport.Castlegar:
			// Castlegar keeps the _F suffix across the swap, so "Dep_34_F" gets Path_CG_Arr_34_F
			// while plain "Dep_34" gets Path_CG_Arr_34.
			switch (ac.aircraftPath.path) {
				case "Dep_34": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_CG_Arr_34>();
					break;
				}
				case "Dep_16": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_CG_Arr_16>();
					break;
				}
				case "Dep_34_F": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_CG_Arr_34_F>();
					break;
				}
				case "Dep_16_F": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_CG_Arr_16_F>();
					break;
				}
			}
			break;
			// KingstonJamaica
			case Airport.KingstonJamaica:
			switch (ac.aircraftPath.path) {
				// Both the N and S departures from a Kingston runway share one arrival: "Dep_12_S"
				// lands on Path_KJ_Arr_12_N just as "Dep_12_N" does, and the same holds for runway
				// 30.
				case "Dep_12_N": case "Dep_12_S": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_KJ_Arr_12_N>();
					break;
				}
				case "Dep_30_N": case "Dep_30_S": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_KJ_Arr_30_N>();
					break;
				}
			}
			break;
			// LaGuardia
			case Airport.LaGuardia:
			switch (ac.aircraftPath.path) {
				// LaGuardia collapses each pair of E and W departures onto one arrival: 04 and 22
				// use the E variant, while 31 and 13 use the W variant.
				case "Dep_04_W": case "Dep_04_E": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LG_Arr_04E>();
					break;
				}
				case "Dep_22_W": case "Dep_22_E": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LG_Arr_22E>();
					break;
				}
				case "Dep_31_E": case "Dep_31_W": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LG_Arr_31W>();
					break;
				}
				case "Dep_13_E": case "Dep_13_W": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LG_Arr_13W>();
					break;
				}
			}
			break;
			// RockyMountain
			case Airport.RockyMountain:
			// Rocky Mountain maps one to one on runway label, including the L and R parallels.
			switch (ac.aircraftPath.path) {
				case "Dep_03": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_03>();
					break;
				}
				case "Dep_30L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_30L>();
					break;
				}
				case "Dep_30R": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_30R>();
					break;
				}
				case "Dep_21": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_21>();
					break;
				}
				case "Dep_12L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_12L>();
					break;
				}
				case "Dep_12R": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_12R>();
					break;
				}
			}
			break;
			// LosAngeles
			case Airport.LosAngeles:
			// Los Angeles maps each of its eight departure labels to the arrival with the same
			// runway and side.
			switch (ac.aircraftPath.path) {
				case "Dep_06L":{
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_06L>();
					break;
				}
				case "Dep_06R":{
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_06R>();
					break;
				}
				case "Dep_07L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_07L>();
					break;
				}
				case "Dep_07R": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_07R>();
					break;
				}
				case "Dep_25L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_25L>();
					break;
				}
				case "Dep_25R": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_25R>();
					break;
				}
				case "Dep_24L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_24L>();
					break;
				}
				case "Dep_24R": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_24R>();
					break;
				}
			}
			break;
			// TorontoIsland
			case Airport.TorontoIsland:
			// Toronto Island maps one to one on runway label.
			switch (ac.aircraftPath.path) {
				case "Dep_08": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_08>();
					break;
				}
				case "Dep_06": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_06>();
					break;
				}
				case "Dep_15": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_15>();
					break;
				}
				case "Dep_26": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_26>();
					break;
				}
				case "Dep_24": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_24>();
					break;
				}
				case "Dep_33": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_33>();
					break;
				}
			}
			break;
			// Vancouver
			case Airport.Vancouver:
			// Vancouver maps one to one on runway label.
			switch (ac.aircraftPath.path) {
				case "Dep_09": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_VH_Arr_09>();
					break;
				}
				case "Dep_27": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_VH_Arr_27>();
					break;
				}
				case "Dep_17": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_VH_Arr_17>();
					break;
				}
				case "Dep_35": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_VH_Arr_35>();
					break;
				}
			}
			break;
			// Seattle
			case Airport.Seattle:
			// Seattle maps one to one on runway label, with L, C and R kept distinct.
			switch (ac.aircraftPath.path) {
				case "Dep_34L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_SE_Arr_34L>();
					break;
				}
				case "Dep_34C": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_SE_Arr_34C>();
					break;
				}
				case "Dep_34R": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_SE_Arr_34R>();
					break;
				}
				case "Dep_16L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_SE_Arr_16L>();
					break;
				}
				case "Dep_16C": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_SE_Arr_16C>();
					break;
				}
				case "Dep_16R": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_SE_Arr_16R>();
					break;
				}
			}
			break;
			// Gibraltar
			case Airport.Gibraltar:
			// Gibraltar uses the same labels and the same Path_BO_ arrival components as the
			// Boston table.
			switch (ac.aircraftPath.path) {
				case "Dep_04L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_04L>();
					break;
				}
				case "Dep_04R": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_04R>();
					break;
				}
				case "Dep_09": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_09>();
					break;
				}
				case "Dep_32": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_32>();
					break;
				}
				case "Dep_33L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_33L>();
					break;
				}
				case "Dep_27": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_27>();
					break;
				}
			}
			break;
			// SanDiego
			case Airport.SanDiego:
			// San Diego repeats the Boston table exactly, including the Path_BO_ arrival
			// components.
			switch (ac.aircraftPath.path) {
				case "Dep_04L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_04L>();
					break;
				}
				case "Dep_04R": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_04R>();
					break;
				}
				case "Dep_09": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_09>();
					break;
				}
				case "Dep_32": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_32>();
					break;
				}
				case "Dep_33L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_33L>();
					break;
				}
				case "Dep_27": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_27>();
					break;
				}
			}
			break;
			// Dallas
			case Airport.Dallas:
			// Dallas repeats the Boston table exactly, including the Path_BO_ arrival components.
			switch (ac.aircraftPath.path) {
				case "Dep_04L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_04L>();
					break;
				}
				case "Dep_04R": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_04R>();
					break;
				}
				case "Dep_09": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_09>();
					break;
				}
				case "Dep_32": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_32>();
					break;
				}
				case "Dep_33L": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_33L>();
					break;
				}
				case "Dep_27": {
					if (ac.aircraftPath != null)
						{ac.aircraftPath.inactive = true; ac.aircraftPath.waypointList.Clear();}
					ac.aircraftPath.destroyPath();
					ac.aircraftPath = null;
					ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_27>();
					break;
				}
			}
			break;
		}

		// The aircraft is put on the ground below, so these waypoints are taken out of the new
		// path's list: ld, rd, lb, rb, finalLb, finalRb, the three finals, the threshold and the
		// two deceleration points. This stops them from remaining in the list it follows.
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.ld);
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.rd);
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.lb);
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.rb);
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.finalLb);
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.finalRb);
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.final);
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.final2);
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.final3);
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.threshold);
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.delayDeceleration);
		ac.aircraftPath.waypointList.Remove(ac.aircraftPath.decelerateForExit);
		// The two deceleration points are flagged expired as well as removed, because the path
		// still holds them in its own fields after they leave waypointList.
		ac.aircraftPath.delayDeceleration.expired = true;
		ac.aircraftPath.decelerateForExit.expired = true;
		
		// The aircraft skips straight to the landing-roll phase, as if it had just touched down,
		// rather than going through any approach phase.
		ac.flightPhase = FlightPhase.landingRoll;
		// The field named for the delay-deceleration point is filled here from getDistance(exit),
		// because that waypoint was just removed and will not be passed.
		ac.distanceToExitAtDelayDecelerationPoint = ac.aircraftPath.getDistance(ac.aircraftPath.exit);
		// The threshold crossing speed is taken from the current speed and floored at 40. For
		// example, an abort at speed 25 stores 40, while an abort at 120 stores 120.
		ac.thresholdCrossingSpeed = ac.speed;
		if (ac.thresholdCrossingSpeed < 40f) ac.thresholdCrossingSpeed = 40f;
		
		// The chained assignment runs right to left, so both heading and headingAssigned take the
		// new path's runwayAlignment. This snaps the aircraft onto the runway direction at once.
		ac.heading = ac.headingAssigned = ac.aircraftPath.runwayAlignment;
		// The new path's detectionDistance drops to a fifth of its value, for example 50 becomes
		// 10. The scaling applies once per call to whatever path is current at that point.
		ac.aircraftPath.detectionDistance *= 0.2f;
		// airborne is cleared after resetAircraft, so whatever resetAircraft leaves it as, the
		// aircraft ends this call on the ground before wakeOn runs.
		ac.resetAircraft();
		ac.airborne = false;
		ac.wakeOn();
		// The abort is charged to the airport: the takeoff count drops by one and the aircraft's
		// own score is subtracted. For example, an aircraftScore of 150 calls adjustScore(-150).
		ac.airportScript.adjustTakeoffs(-1);
		ac.airportScript.adjustScore(- ac.aircraftScore);
		// Passenger satisfaction moves by the fixed abort amount held in GameManager, however far
		// the takeoff roll had gone.
		ac.airportScript.adjustPassengerSatisfactionSlider(GameManager.passengerSatisfaction_abort);
		// The radar blip object is switched off with SetActive(false), so the aborted aircraft no
		// longer shows as a blip.
		ac.aircraftPath.radarBlip.SetActive(false);
	}
}
