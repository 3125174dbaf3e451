/*
 * Builds a level's track layout from string codes. loadTrack picks one row of trackT for the
 * current level and decodes each entry into a prefab, a spawn point and flags. It places a copy of
 * the prefab there, configures its Stoper component, and then removes every spawn-point group.
 * Each code is split on underscores into a group letter, a prefab index, a spawn-point child
 * index, and stop, road-crossing and speed-limit flags. A seventh field holds a limit value for
 * speed-limited a, b and d codes, or a drive type for c and e codes. Group letters a to e select
 * both one of the five prefab arrays and the matching entry of trackpathNumber. The CarGameplay
 * and LoadTrain components it reads must sit on this same GameObject.
 */
using UnityEngine;
public class loadGameBg : MonoBehaviour
{
	/// <summary>
	/// Both are looked up in loadTrack from this same GameObject, not in Start, so they stay null
	/// until loadTrack runs.
	/// </summary>
	CarGameplay carGameplay;
	LoadTrain loadTrain;
	
	 /// <summary>
	 /// Prefab pools for the five group letters a to e; the second field of a track code indexes
	 /// into the pool its letter selects.
	 /// </summary>
	 public  GameObject[] TrackPrefabsA;
     public  GameObject[] TrackPrefabsB;
     public  GameObject[] TrackPrefabsC;
     public  GameObject[] TrackPrefabsD;
     public  GameObject[] TrackPrefabsE;
     /// <summary>
     /// Scratch reference set to one of the five pools for the code being placed; it carries
     /// nothing between pieces beyond the last pool used.
     /// </summary>
     GameObject[] trackPrefabs;
     /// <summary>
     /// Spawn-point groups indexed 0 to 4 for letters a to e. Each group's children supply the
     /// position, rotation and scale that track codes point at by child index, and their names
     /// become the placed pieces' names. All of them are destroyed once a layout is built.
     /// </summary>
     public GameObject[] trackpathNumber;

    
    /// <summary>
    /// One row per layout, picked through LoadTrain.levelSuffle. In a code such as
    /// b_0_26_st_rc_SP_100, fields compare case-sensitively: only upper-case ST, RC and SP turn the
    /// stop, crossing and speed-limit flags on, while st, rc and sp leave them off. The seventh
    /// field is read only for c and e codes or when SP is set, so a, b and d codes ending in
    /// lower-case sp need only six fields.
    /// </summary>
    public string[][] trackT = {
		new string[] {
			"b_0_14_st_rc_sp", "a_1_11_st_rc_SP_40", "b_0_7_ST_rc_sp", "b_0_6_st_RC_SP_80", "b_0_26_st_rc_SP_100", "b_1_8_st_RC_SP_80", "b_0_9_ST_rc_SP_60", "d_0_8_st_rc_sp_40", "c_0_7_st_rc_sp_fr",
        },
		new string[] {
			"b_0_9_st_rc_sp", "d_1_8_st_rc_SP_40", "c_0_7_st_rc_sp_fl", "b_0_10_ST_rc_SP_60", "e_1_8_st_rc_sp_fr", "d_0_9_st_RC_SP_100", "e_0_15_st_rc_sp_rr", "e_1_14_st_rc_sp_fl", "d_0_10_st_RC_SP_80", "e_1_11_st_rc_sp_rl", "c_0_8_st_rc_sp_fr", "a_1_9_st_rc_SP_100", "b_0_12_st_rc_sp", "e_0_10_ST_rc_sp_fr", "d_0_13_st_rc_SP_40", "e_0_13_st_rc_sp_rr", "e_0_12_ST_rc_sp_fr", "a_1_10_st_rc_SP_100", "b_0_12_st_rc_sp"
        },
		new string[]{
            "b_0_1_st_rc_sp", "a_1_4_ST_rc_SP_40", "a_1_5_st_RC_SP_80", "e_1_2_st_rc_sp_fr", "d_0_2_st_rc_SP_100", "d_0_3_st_rc_sp", "e_1_5_ST_rc_sp_rr", "a_0_7_st_rc_SP_80", "b_0_2_st_rc_SP_60", "c_0_2_st_rc_sp_rl", "e_1_4_st_rc_sp_fl", "d_0_5_st_rc_SP_40", "d_0_4_st_rc_sp", "e_1_3_ST_rc_sp_rl", "a_0_6_st_RC_SP_60", "c_0_1_st_rc_sp_rr", "e_1_1_st_rc_sp_fr", "d_0_1_st_rc_SP_80", "d_0_0_st_rc_sp", "e_0_0_st_rc_sp_rr", "a_0_3_st_r_SP_60", "a_0_2_st_r_SP_100", "a_0_1_st_RC_SP_80", "a_0_0_st_r_SP_40", "c_0_0_st_rc_sp_fr", "b_0_3_st_rc_sp", "b_0_0_st_rc_sp"
        },
		new string[]{
            "b_0_7_st_rc_sp", "a_0_11_st_rc_SP_60", "b_0_14_ST_rc_sp", "a_0_12_ST_rc_SP_80", "c_0_9_st_rc_sp_fr", "b_0_16_st_rc_SP_100", "b_0_17_st_rc_sp", "b_0_18_st_rc_SP_120", "c_0_10_ST_rc_sp_rr", "a_0_13_st_rc_SP_80", "a_0_45_st_r_SP_60", "a_0_28_st_r_SP_100", "a_0_29_st_RC_SP_80", "a_0_30_st_r_SP_40", "a_0_36_st_rc_SP_30", "a_1_35_st_rc_SP_10", "b_0_11_st_rc_sp", "a_0_17_st_rc_sp", "e_1_20_st_rc_sp_rr"
        },
		new string[]{"e_1_3_st_rc_sp_rl", "d_1_4_st_rc_sp", "d_1_5_st_rc_SP_60", "e_1_4_st_rc_sp_rr", "c_0_2_st_rc_sp_fr", "b_0_2_ST_rc_SP_80", "a_0_7_st_RC_SP_120", "e_1_5_st_rc_sp_fr", "d_0_3_ST_rc_sp", "d_0_2_st_rc_SP_100", "e_1_2_st_rc_sp_rr", "a_1_5_st_RC_SP_40", "a_0_4_st_rc_sp", "b_0_1_st_rc_sp", "b_0_0_ST_rc_SP_80", "c_0_1_ST_rc_sp_rl", "e_1_1_st_rc_sp_fr", "d_0_1_st_rc_SP_120", "d_0_0_ST_rc_sp", "e_0_0_st_rc_sp_rr", "a_1_3_st_rc_SP_80", "a_1_2_st_RC_SP_100", "a_1_1_ST_rc_SP_120", "a_1_0_st_rc_SP_40", "c_0_0_st_rc_sp_rl"},
		
		new string[]{"e_1_3_st_rc_sp_rl", "d_1_4_st_rc_sp", "d_1_5_st_rc_SP_60", "e_1_4_st_rc_sp_rl", "c_0_2_st_rc_sp_fl", "b_0_3_ST_rc_SP_80", "a_1_26_st_rc_sp", "a_1_25_st_rc_SP_100", "b_0_4_ST_rc_SP_80", "c_0_5_st_rc_sp_rr", "a_1_24_st_rc_SP_120", "a_1_23_st_rc_sp", "c_0_6_ST_rc_sp_rl", "b_0_6_ST_rc_SP_40", "b_1_7_ST_rc_SP_60", "a_0_11_st_rc_sp", "b_0_14_ST_rc_SP_120", "a_0_12_st_rc_sp", "c_0_9_st_rc_sp_fr", "b_0_16_ST_rc_sp", "b_0_17_ST_rc_SP_100", "b_0_18_ST_rc_sp", "c_0_10_ST_rc_sp_rr", "a_0_13_st_rc_SP_120", "b_0_15_ST_rc_SP_100", "e_0_19_st_rc_sp_fl", "d_1_15_st_rc_sp", "e_0_17_st_rc_sp_rl", "b_0_2_ST_rc_sp", "e_0_6_st_rc_sp_fl", "a_0_17_st_rc_sp_fl", "e_0_20_st_rc_sp_fl", "b_0_8_ST_rc_sp", "e_0_16_st_rc_sp_fl"
		},
		
		new string[]{"e_1_4_st_rc_sp_fl", "d_0_5_st_rc_sp", "d_1_4_st_rc_SP_60", "e_1_3_ST_rc_sp_rl", "a_0_6_ST_RC_SP_120", "c_0_1_ST_rc_sp_rr", "e_1_1_ST_rc_sp_fr", "d_0_1_st_rc_SP_100", "d_0_0_ST_rc_sp", "e_0_0_st_rc_sp_rr", "a_0_3_st_RC_SP_80", "a_0_2_st_RC_sp", "a_0_1_st_RC_sp", "a_0_0_st_RC_SP_40", "c_0_0_ST_rc_sp_fr", "e_1_7_st_rc_sp_fr", "b_0_5_ST_rc_SP_60", "e_1_32_st_rc_sp_fr", "d_0_7_ST_rc_SP_80", "d_0_6_st_rc_SP_100", "e_0_6_ST_rc_sp_rr", "c_0_5_st_rc_sp_rl", "c_0_4_ST_rc_sp_rr", "c_0_3_st_rc_sp_fl", "b_0_3_ST_rc_SP_120", "e_0_34_ST_rc_sp_fl", "e_1_33_st_rc_sp_rl", "b_0_2_ST_rc_SP_60", "a_0_7_ST_RC_sp", "e_1_5_st_rc_sp_fr", "d_0_3_st_rc_sp", "d_0_2_st_rc_sp", "e_1_2_st_rc_sp_fr", "b_0_4_st_rc_sp", "a_0_40_st_rc_sp", "b_0_0_st_rc_sp", "b_0_21_st_rc_sp", "a_0_5_st_rc_sp"
        },
		
		
		new string[]{"b_1_14_st_rc_sp", "a_1_11_st_rc_SP_40", "b_1_7_st_rc_SP_80", "b_0_6_st_rc_SP_40", "c_0_6_st_rc_sp_fr", "c_0_4_st_rc_sp_rl", "c_0_3_st_rc_sp_fr", "b_1_4_ST_rc_SP_80", "e_1_31_st_rc_sp_fr", "e_0_30_st_rc_sp_rr", "e_0_6_ST_rc_sp_fl", "d_0_6_st_rc_SP_60", "d_0_7_st_rc_sp", "e_1_32_st_rc_sp_rl", "b_1_5_st_rc_sp", "e_1_7_st_rc_sp_rl", "c_0_0_st_rc_sp_rl", "a_0_0_st_rc_SP_40", "a_0_1_st_rc_SP_60", "a_0_2_st_rc_SP_40", "a_0_3_st_rc_SP_40", "e_0_0_st_rc_sp_fr"},
		new string[]{"b_1_7_st_rc_sp", "a_0_11_st_rc_sp", "b_0_14_st_rc_sp", "a_0_12_st_RC_SP_80", "c_0_9_st_rc_sp_fl", "a_0_17_ST_rc_SP_100", "c_0_11_st_rc_sp_fl", "b_1_23_st_rc_SP_120", "b_1_24_st_rc_sp", "a_0_20_ST_rc_SP_50", "e_1_29_st_rc_sp_fl", "d_0_21_st_rc_SP_60", "d_1_22_st_rc_SP_80", "e_1_28_st_rc_sp_rl", "a_0_19_st_rc_sp", "b_1_22_st_rc_sp", "a_0_22_st_rc_sp", "a_0_21_st_rc_SP_100", "b_0_21_st_rc_SP_40", "a_0_18_ST_rc_sp", "a_0_27_st_RC_sp", "e_1_7_ST_rc_sp_fr", "e_1_32_st_rc_sp_fr", "d_0_7_ST_rc_SP_60", "d_1_6_st_rc_SP_100", "e_0_6_ST_rc_sp_rr", "e_0_30_st_rc_sp_fl", "e_1_31_ST_rc_sp_rl", "b_0_4_st_rc_SP_120", "c_0_3_ST_rc_sp_rl", "c_0_4_st_rc_sp_fr", "c_0_6_st_rc_sp_rl", "b_0_6_st_rc_SP_40", "b_1_5_st_rc_sp"
		},
		
		new string[]{"b_0_7_st_rc_sp", "a_0_11_st_rc_SP_50", "b_0_14_st_rc_sp", "a_0_12_st_rc_SP_80", "c_0_9_st_rc_sp_fr", "b_0_16_ST_rc_SP_80", "b_0_17_st_rc_sp", "b_0_18_ST_rc_SP_40", "c_0_10_st_rc_sp_rr", "a_0_13_ST_rc_sp", "b_0_15_st_rc_SP_60", "e_0_19_st_rc_sp_fl", "d_0_15_ST_rc_sp", "e_0_17_st_rc_sp_rl", "e_0_16_st_rc_sp_fr", "d_0_14_st_rc_sp", "e_0_18_st_rc_sp_rr", "b_0_13_st_rc_sp", "a_0_10_st_rc_SP_50", "c_0_8_st_rc_sp_rr", "e_1_11_st_rc_sp_fr", "d_0_10_st_rc_sp", "e_1_14_st_rc_sp_rr"
		},
		
		new string[]{"e_1_1_st_rc_sp_fr", "d_0_1_st_rc_sp", "d_0_0_st_rc_SP_80", "e_0_0_st_rc_sp_rl", "a_0_3_st_rc_SP_100", "a_0_2_st_RC_SP_120", "a_0_1_st_rc_sp", "a_1_0_st_rc_sp", "c_0_0_ST_rc_sp_fl", "b_0_21_st_rc_sp", "a_0_21_st_RC_sp", "a_0_22_st_rc_SP_100", "b_0_22_st_rc_sp", "a_0_19_st_RC_sp", "e_1_28_ST_rc_sp_fr", "d_0_21_st_rc_SP_80", "d_0_22_st_rc_sp", "e_1_29_st_rc_sp_fr"},
		
		new string[]{"e_1_2_st_rc_sp_fr", "a_0_5_st_rc_sp", "a_0_4_st_rc_SP_40", "b_0_1_st_rc_SP_60", "b_0_0_st_rc_SP_80", "c_0_1_ST_rc_sp_rl", "e_1_1_st_rc_sp_fl", "d_1_1_st_rc_SP_100", "d_0_0_st_rc_SP_120", "e_0_0_st_rc_sp_rl", "a_0_3_st_RC_sp", "a_0_2_ST_rc_sp", "a_0_1_st_rc_SP_100", "a_0_0_st_rc_sp", "c_0_0_ST_rc_sp_fr", "e_1_7_st_rc_sp_fr", "b_1_5_st_rc_SP_120", "e_1_32_st_rc_sp_fr", "d_1_7_st_rc_sp_fr", "d_0_6_st_rc_sp_fr", "e_0_6_st_rc_sp_rr", "c_0_5_ST_rc_sp_rl", "a_1_24_st_rc_sp", "a_1_23_st_RC_sp", "a_1_40_st_rc_sp", "a_1_39_st_rc_sp", "b_1_8_st_rc_sp", "b_1_9_st_rc_sp", "d_1_8_st_rc_sp", "c_0_7_st_rc_sp_fr"
        },
		new string[]{"e_1_3_st_rc_sp_fr", "d_0_4_st_rc_sp", "d_1_5_st_rc_SP_40", "e_1_4_ST_rc_sp_rr", "c_0_2_st_rc_sp_fr", "b_0_2_st_rc_SP_60", "a_0_7_st_rc_SP_80", "e_1_5_st_rc_sp_fr", "d_0_3_st_rc_SP_100", "d_0_2_st_rc_sp", "e_1_2_st_rc_sp_rr", "a_0_5_st_RC_SP_120", "a_0_4_st_rc_sp", "b_0_1_st_rc_sp", "b_0_0_ST_rc_sp", "c_0_1_st_rc_sp_rl", "e_1_1_st_rc_sp_fr", "d_0_1_st_rc_sp", "d_0_0_st_rc_sp", "e_0_0_st_rc_sp_rr", "a_0_3_st_RC_sp", "a_0_2_st_rc_sp", "a_0_1_st_RC_sp", "a_0_0_st_rc_SP_100", "c_0_0_ST_rc_sp_fr", "e_1_7_st_rc_sp_fr", "b_1_5_st_rc_SP_120", "e_1_32_st_rc_sp_fr", "d_1_7_st_rc_sp_fr", "d_1_6_st_rc_sp_fr", "e_0_6_st_rc_sp_rr"
		},
		
		new string[]{"e_0_0_st_rc_sp_fl", "d_0_0_st_rc_sp", "d_0_1_st_rc_SP_60", "e_1_1_ST_rc_sp_rl", "c_0_1_st_rc_sp_fl", "a_0_6_ST_RC_SP_100", "e_1_3_st_rc_sp_fr", "d_1_4_st_rc_SP_120", "d_0_5_st_rc_sp", "e_1_4_st_rc_sp_rr", "c_0_2_st_rc_sp_fl", "b_0_3_ST_rc_SP_100", "c_0_3_st_rc_sp_rr", "c_0_4_st_rc_sp_fl", "c_0_5_st_rc_sp_fr", "e_0_6_st_rc_ST_fl", "d_0_6_st_rc_sp", "d_0_7_ST_rc_sp", "e_1_32_st_rc_sp_fr"},
		
		new string[]{"b_0_1_st_rc_sp", "a_0_4_st_rc_sp", "a_0_5_st_RC_SP_60", "e_1_2_st_rc_sp_fr", "d_0_2_ST_rc_SP_100", "d_0_3_ST_rc_sp", "e_1_5_ST_rc_sp_rr", "a_0_7_st_RC_SP_120", "b_0_2_ST_rc_SP_100", "c_0_2_st_rc_sp_rl", "e_1_4_st_rc_sp_fr", "d_1_5_st_rc_SP_120", "d_1_4_st_rc_sp", "e_1_3_st_rc_sp_rr", "a_0_6_ST_RC_sp", "c_0_1_st_rc_sp_rr", "e_1_1_st_rc_sp_fr", "d_0_1_st_rc_SP_40", "d_0_0_st_rc_sp", "e_0_0_st_rc_sp_fl"
		},
		new string[]{"b_0_14_ST_rc_SP_80", "a_0_11_st_rc_sp", "b_1_7_ST_rc_SP_80", "b_0_6_ST_rc_SP_100", "c_0_6_st_rc_sp_fr", "c_0_4_st_rc_sp_rl", "c_0_3_st_rc_sp_fl", "b_0_3_ST_rc_SP_120", "c_0_2_st_rc_sp_rr", "e_1_4_ST_rc_sp_fr", "d_1_5_st_rc_sp", "d_1_4_st_rc_sp", "e_1_3_st_rc_sp_rr", "a_0_6_ST_RC_sp", "c_0_1_st_rc_sp_rr", "e_1_1_st_rc_sp_fr", "d_0_1_st_rc_SP_100", "d_0_0_st_rc_sp", "e_0_0_st_rc_sp_fr"
		},
		new string[]{"c_0_0_st_rc_sp_rr", "a_0_3_ST_rc_SP_80", "a_0_2_st_RC_SP_100", "a_0_1_st_rc_SP_120", "a_1_0_st_rc_sp", "e_0_0_st_rc_sp_fl", "d_0_0_ST_rc_sp", "d_0_1_st_rc_SP_100", "e_1_1_st_rc_sp_rl", "c_0_1_st_rc_sp_fl", "a_0_6_ST_RC_sp", "e_1_3_st_rc_sp_fr", "d_1_4_st_rc_SP_80", "d_0_5_st_rc_sp", "e_1_4_st_rc_sp_rr", "c_0_2_st_rc_sp_fl", "b_0_3_ST_rc_SP_120", "c_0_3_st_rc_sp_rr", "c_0_4_st_rc_sp_fl", "c_0_5_st_rc_sp_fr", "e_0_6_st_rc_sp_fl", "d_0_6_ST_rc_sp", "d_0_7_ST_rc_sp", "e_1_32_st_rc_sp_fr"},
		new string[]{"e_1_32_st_rc_sp_fr", "d_0_7_st_rc_sp", "d_0_6_st_rc_SP_60", "e_0_6_ST_rc_sp_rr", "e_0_30_st_rc_sp_fl", "e_1_31_st_rc_sp_rl", "b_1_4_ST_rc_SP_80", "c_0_3_st_rc_sp_rl", "c_0_4_st_rc_sp_fr", "c_0_6_st_rc_sp_rl", "b_0_6_st_rc_SP_40", "b_0_7_st_rc_sp", "a_1_11_st_rc_SP_120", "b_1_14_ST_rc_sp", "a_0_12_st_rc_SP_60", "c_0_9_ST_rc_sp_fl", "a_0_17_st_rc_SP_80", "c_0_11_ST_rc_sp_fl", "b_0_23_st_rc_SP_100", "b_0_24_st_rc_SP_120", "a_0_20_st_rc_SP_100", "e_1_29_st_rc_sp_fl", "d_0_21_st_rc_sp", "d_0_22_st_rc_sp", "e_1_28_st_rc_sp_fl"},
		new string[]{"c_0_1_st_rc_sp_rr", "e_1_1_st_rc_sp_fr", "d_0_1_st_rc_SP_80", "d_1_0_st_rc_SP_80", "e_0_0_st_rc_sp_rr", "a_0_3_st_rc_SP_100", "a_0_2_st_RC_sp", "a_0_1_st_RC_SP_120", "a_0_0_st_rc_SP_100", "c_0_0_ST_rc_sp_fl", "b_0_21_st_rc_SP_80", "a_0_21_st_RC_SP_100", "a_0_22_st_rc_SP_120", "b_0_22_st_rc_SP_100", "a_0_19_st_rc_SP_60", "e_1_28_st_rc_sp_fr", "d_1_22_st_rc_SP_60", "d_0_21_st_rc_SP_80", "e_1_29_st_rc_sp_rr", "a_0_20_ST_rc_SP_50", "b_1_24_st_rc_sp", "b_1_23_st_rc_SP_60", "c_0_11_st_rc_sp_rr", "a_0_17_ST_rc_SP_100", "c_0_9_st_rc_sp_rr", "a_0_12_st_RC_SP_80", "b_0_14_st_rc_sp", "a_0_11_st_rc_SP_50", "b_1_7_st_rc_sp"
		},
		new string[]{"c_0_8_st_rc_sp_fr", "a_1_10_ST_rc_SP_40", "b_0_13_ST_rc_SP_60", "e_0_18_st_rc_sp_fr", "d_0_14_st_rc_SP_80", "e_0_16_st_rc_sp_rr", "e_0_17_st_rc_sp_fl", "d_0_15_ST_rc_SP_100", "e_0_19_st_rc_sp_rl", "b_0_15_st_rc_SP_120", "a_0_13_ST_rc_sp", "c_0_10_st_rc_sp_fl", "b_0_18_ST_rc_SP_100", "b_0_17_st_rc_sp", "b_0_16_ST_rc_SP_80", "c_0_9_st_rc_sp_rl", "a_0_12_st_rc_SP_60", "b_0_14_st_rc_sp", "a_0_11_st_rc_SP_50", "b_0_7_st_rc_sp", "b_0_6_ST_rc_SP_40", "c_0_6_st_rc_sp_fr", "a_1_23_st_rc_SP_80", "a_1_24_st_rc_SP_100", "c_0_5_st_rc_sp_fr", "e_0_6_st_rc_sp_fl", "d_1_6_st_rc_SP_120", "d_1_7_st_rc_sp_fr", "e_1_32_st_rc_sp_fr", "b_0_4_ST_rc_SP_40", "e_0_20_st_rc_sp_fl", "a_0_17_ST_rc_SP_40", "b_0_8_ST_rc_SP_40", "b_0_5_ST_rc_SP_40"
		},
		new string[]{"", "", "", "", "", "", "", "", "", "", "", "", "", "", ""}
	
	};
	

   
    /// <summary>
    /// Places every piece of the chosen layout in row order, filling each piece's Stoper before its
    /// setup call, and only then destroys the spawn groups.
    /// </summary>
    public void loadTrack() {
		
		carGameplay = GetComponent<CarGameplay>();
		loadTrain = GetComponent<LoadTrain>();
		// currentlevel counts from 1, so level 1 reads levelSuffle[0]; the value found there picks
		// the trackT row.
		int shuffleNum = loadTrain.levelSuffle[carGameplay.currentlevel - 1];
		
		for(int i = 0; i < trackT [shuffleNum].Length; i++)
		{
			GameObject track;
			string trackName = trackT[shuffleNum][i];
			// Example: a_1_11_st_rc_SP_40 splits into a, 1, 11, st, rc, SP, 40, meaning group 0
			// and TrackPrefabsA, prefab 1, spawn child 11, no stop, no crossing, and a speed limit
			// of 40.
			string[] track_Data = trackName.Split('_');
			// Any letter other than a to d falls through to group 4, the same default the prefab
			// choice below uses, so the spawn group and the prefab pool always agree.
			int TrackSpawnPointNmber = track_Data[0] == "a" ? 0 :track_Data[0] == "b" ? 1 : track_Data[0] == "c" ? 2 : track_Data[0] == "d" ? 3 : 4;
			trackPrefabs= track_Data[0] == "a" ? TrackPrefabsA : track_Data[0] == "b" ? TrackPrefabsB : track_Data[0] == "c" ? TrackPrefabsC : track_Data[0] == "d" ? TrackPrefabsD : TrackPrefabsE;
						
			// instanciate a tarck	
			track  = Instantiate(trackPrefabs[int.Parse(track_Data[1])], trackpathNumber[TrackSpawnPointNmber].transform.GetChild(int.Parse(track_Data[2])).transform.position,
			trackpathNumber[TrackSpawnPointNmber].transform.GetChild(int.Parse(track_Data[2])).transform.rotation);

				
			// The spawn point's x scale is made positive while y and z are kept, so a spawn point
			// with a negative x scale does not mirror the placed piece on x; e.g. (-1, 1, 1)
			// becomes (1, 1, 1).
			Vector3 newTrackScale =	new Vector3( Mathf.Abs(trackpathNumber[TrackSpawnPointNmber].transform.GetChild(int.Parse(track_Data[2])).transform.localScale.x),
							trackpathNumber[TrackSpawnPointNmber].transform.GetChild(int.Parse(track_Data[2])).transform.localScale.y,
							trackpathNumber[TrackSpawnPointNmber].transform.GetChild(int.Parse(track_Data[2])).transform.localScale.z );
			// set instantiate a tarck name
 			track.name = trackpathNumber[TrackSpawnPointNmber].transform.GetChild(int.Parse(track_Data[2])).gameObject.name;
			// The copy is made without a parent, so this scale is relative to the world, and the
			// piece survives the later destruction of the spawn groups.
			track.transform.localScale = newTrackScale;
			// Every track prefab used here must carry a Stoper; its flags are filled from the code
			// before loadIngStopperSetUp runs.
			Stoper stp = track.GetComponent<Stoper>();
			
			
			stp.stoper = track_Data[3] == "ST" ? true : false;/// stoper setup

			stp.RoadCrossing = track_Data[4] == "RC" ? true : false; //// Road Crossing Setup

			// For a, b and d codes, SP also decides whether the seventh field is read as a limit
			// below.
			stp.speedLimit = track_Data[5] == "SP" ? true : false; /// train speed limit setup
			
			// Letters c and e read their seventh field as a drive type instead of a limit, so an
			// SP flag on them stores no limit value.
			if(track_Data[0] == "c" || track_Data[0] == "e")
			{
				// fl, fr, rl and rr map to the four drive types, upper-case RR maps to REARRIGHT_,
				// and any other value maps to mix; e.g. e_1_8_st_rc_sp_fr gives FrontRight.
				track.GetComponent<Stoper>().trainDrive = track_Data[6] == "fl" ? DriveType.FrontLeft : track_Data[6] == "fr" ? DriveType.FrontRight : track_Data[6] == "rl" ? DriveType.RearLeft : track_Data[6] == "rr" ? DriveType.RearRight : track_Data[6] == "RR"?DriveType.REARRIGHT_:DriveType.mix;  /// set train drive type 
				// Only c codes set dualCurve true; e codes set it false explicitly.
				if(track_Data[0] == "c")
				{
					track.GetComponent<Stoper>().dualCurve = true;       
				}
				else
				{
					track.GetComponent<Stoper>().dualCurve = false;        
				}
			}else
			{	
				if(stp.speedLimit)
				{
					// The limit is kept as its text, e.g. 40 from a_1_11_st_rc_SP_40.
					stp.TrainSpeedLimit = track_Data[6]; /// train speed set up
					// Maps the limit text to a material index: 10, 30, 40, 50, 60, 80, 100 and 120
					// give 0 to 7, and any other value, such as 20, gives 8; so SP_80 gives 5.
					if(track_Data[6] == "10")
					{
						stp.matNmber = 0;
					}else if(track_Data[6] == "30")
					{
						stp.matNmber = 1;
					}else if(track_Data[6] == "40")
					{
						stp.matNmber = 2;
					}else if(track_Data[6] == "50")
					{
						stp.matNmber = 3;
					}else if(track_Data[6] == "60")
					{
						stp.matNmber = 4;
					}
					else if(track_Data[6] == "80")
					{
						stp.matNmber =5;
					}else if(track_Data[6] == "100")
					{
						stp.matNmber = 6;
					}else if(track_Data[6] == "120")
					{
						stp.matNmber = 7;
					}else
					{
						stp.matNmber = 8;
					}
				}
				
				if(stp.RoadCrossing)
				{
				}
			}
			// Runs after this piece's flags, drive type, curve flag and limit fields are all
			// assigned, so the setup sees the decoded values.
			stp.loadIngStopperSetUp();
			
			
		}
		// Called only after the loop, because every piece reads its spawn point's transform and
		// name while the groups still exist.
		deleteExtraTrack();
	}
	/// <summary>
	/// Destroys each spawn-point group root and, with it, its child spawn points; Unity carries out
	/// Destroy at the end of the frame.
	/// </summary>
	public void deleteExtraTrack()
	{
		for(int i = 0; i < trackpathNumber.Length; i++)
		{
			Destroy(trackpathNumber[i]);
		}
	}


}
