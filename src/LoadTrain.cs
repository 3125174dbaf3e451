/*
 * Spawns each level's player train, parking areas and enemy trains at marker children of two scene
 * objects, choosing markers from per-level index tables. Both load methods turn a level number
 * into a table row through levelSuffle, then index every table with that same row, so the tables'
 * rows must stay parallel. Start hides the spawn markers' renderers. Spawned objects are written
 * into the CarGameplay component on this same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadTrain : MonoBehaviour
{

    /// <summary>
    /// Its children serve as spawn markers; entries of playerPostion are indices into these
    /// children.
    /// </summary>
    public GameObject vehiclePostion;

    CarGameplay gameplay;

    public GameObject[] Train;

    public GameObject[] ParkingArea;

    public GameObject[] enemy;

    public GameObject enemyPath;

    /// <summary>
    /// Maps a level index to the row used in every table below; each value must be a valid row (0
    /// to 19).
    /// </summary>
    public int[] levelSuffle;

    /// <summary>
    /// Per row, the first entry is the player's start marker and every later entry is a
    /// parking-area marker. Row 8 has three entries, so it yields two parking areas.
    /// </summary>
    public int[][] playerPostion = 
    {
        new int[] {
            6,
            14
        },
        new int[] {
            14,
            18
        },
        new int[] {
            2,
            0
        },
        new int[] {
            6,
            19
        },
        new int[] {
            3,
            0
        },
        new int[] {
            5,
            20
        },
        new int[] {
            3,
            21
        },
        new int[] {
            6,
            0
        },
        new int[] {
            22,
            6,
            9
        },
        new int[] {
            6,
            15
        },
        new int[] {
            1,
            8
        },
        new int[] {
            2,
            14
        },
        new int[] {
            3,
            7
        },
        new int[] {
            4,
            12
        },
        new int[] {
            2,
            4
        },
        new int[] {
            6,
            4
        },
        new int[] {
            0,
            12
        },
        new int[] {
            12,
            8
        },
        new int[] {
            4,
            6
        },
        new int[] {
            10,
            12
        }
    };

    /// <summary>
    /// Must match playerPostion row by row and entry by entry. A 1 keeps the marker's facing; any
    /// other value turns it 180 degrees. new int[2] is {0,0}, so both markers turn.
    /// </summary>
    public int[][] playerRotation = 
    {
        new int[] {
            0,
            1
        },
        new int[] {
            1,
            0
        },
        new int[] {
            1,
            0
        },
        new int[] {
            1,
            0
        },
        new int[2],
        new int[] {
            0,
            1
        },
        new int[] {
            1,
            0
        },
        new int[] {
            0,
            1
        },
        new int[] {
            1,
            1,
            1
        },
        new int[] {
            1,
            0
        },
        new int[2],
        new int[] {
            0,
            1
        },
        new int[2],
        new int[] {
            0,
            1
        },
        new int[] {
            1,
            1
        },
        new int[] {
            0,
            1
        },
        new int[] {
            1,
            1
        },
        new int[] {
            0,
            1
        },
        new int[] {
            1,
            0
        },
        new int[] {
            1,
            1
        }
    };

	/// <summary>
	/// Child indices of enemyPath, one enemy train per entry.
	/// </summary>
	public int[][] enemyposition = 
	{
        new int[] {
			2
		},
		new int[] {
			18,
			23
		},
		new int[] {
			3,
			4,
			5
		},
		new int[] {
			5
		},
		new int[] {
			6,
			5
		},
		new int[] {
			0,
			11
		},
		new int[] {
			5,
			19,
			20,
			6
		},
		new int[] {
			7,
			8
		},
		new int[] {
			9,
			19,
			20,
			15
		},
		new int[] {
			10,
			11,
			21
		},
		new int[] {
			24
		},
		new int[] {
			12,
			20,
            19
		},
		new int[] {
			6,
			5,
			20,
			19
		},
		new int[] {
			13,
			8
		},
		new int[] {
			14,
			4,
			5
		},
		new int[] {
			14,
			5
		},
		new int[] {
            1,
            13,
			8
		},
		new int[] {
			15,
			9
		},
		new int[] {
			24
		},
		new int[] {
			16,
			17,
			8
		}
	};

    /// <summary>
    /// Only the first value of each row is read; a value above zero enables enemies for that level.
    /// </summary>
    public int[][] enemyPresent = 
	{

       new int[] {
			1
		},
		new int[] {
			1
		},
		new int[] {
			1
		},
		new int[] {
			1
		},
		new int[] {
			1
		},
		new int[] {
			1
		},
		new int[] {
			1
		},
		new int[] {
			1
		},
		new int[] {
			1
		},
		new int[] {
			1
		},
        new int[] {
			1
		},
        new int[] {
			1
		},
        new int[] {
			1
		},
        new int[] {
			1
		},
        new int[] {
			1
		},
        new int[] {
			1
		},
        new int[] {
			1
		},
        new int[] {
			1
		},
        new int[] {
			1
		},
        new int[] {
			1
		}
	
	};


	// Use this for initialization
	void Start()
	{
		// Markers are placement points only, so their meshes are hidden at runtime.
		for (int i=0; i<vehiclePostion.transform.childCount; i++) 
		{
			
			vehiclePostion.transform.GetChild(i).GetComponent<Renderer>().enabled = false;

		}

	}

	public void loadVehicle(int vehicleNum,int levelIndex)
	{
		gameplay=gameObject.GetComponent<CarGameplay>();


		Debug.Log(levelSuffle[levelIndex]);
		// One slot fewer than the row length, since entry 0 is the player rather than a parking
		// area.
		gameplay.parkingArea = new GameObject[playerPostion [levelSuffle [levelIndex]].Length-1];
		for (int i=0; i<playerPostion[levelSuffle[levelIndex]].Length; i++) 
		{

			// The turn is written onto the marker before spawning, so the spawned object takes the
			// turned rotation; it also stays on the marker and sets its x and z angles to zero.
			// Example: row 0 {6,14} with rotation {0,1} turns marker 6, puts the train there and a
			// parking area unturned at marker 14.
			if (playerRotation [levelSuffle [levelIndex]] [i] != 1) 
			{
				vehiclePostion.transform.GetChild(playerPostion [levelSuffle [levelIndex]] [i]).transform.eulerAngles=
					new Vector3(0,
						vehiclePostion.transform.GetChild(playerPostion [levelSuffle [levelIndex]] [i]).transform.eulerAngles.y
						+180,0);
			}

			if(i==0)
			{

                gameplay.MainPlayer = Instantiate (Train [vehicleNum], 
                    vehiclePostion.transform.GetChild (playerPostion [levelSuffle [levelIndex]] [i]).transform.position,
				                                vehiclePostion.transform.GetChild (playerPostion [levelSuffle [levelIndex]] [i]).transform.rotation);



			}

			else
			{
			


				// Entry i fills slot i-1 because entry 0 went to the player.
				gameplay.parkingArea [i-1] = Instantiate (ParkingArea [0], 
				                              
				                          vehiclePostion.transform.GetChild (playerPostion [levelSuffle [levelIndex]] [i]).transform.position,
				                          vehiclePostion.transform.GetChild (playerPostion [levelSuffle [levelIndex]] [i]).transform.rotation);


			}


				
		}

	}








    /// <summary>
    /// Unlike loadVehicle, reads the level from gameplay.currentlevel, treated as 1-based by
    /// subtracting 1 before the levelSuffle lookup.
    /// </summary>
    public void LoadEnemyTrain()
    {

        gameplay = gameObject.GetComponent<CarGameplay>();

        // Every path starts inactive; only the paths chosen for this level are switched back on
        // below.
        for (int i = 0; i < enemyPath.transform.childCount; i++)
        {

            enemyPath.transform.GetChild(i).gameObject.SetActive(false);

        }


        if (enemyPresent[levelSuffle[gameplay.currentlevel-1]][0] > 0)
        {
           
        
			for (int i = 0; i < enemyposition[levelSuffle[gameplay.currentlevel-1]].Length; i++) 
			{


				// EnemyTrain is overwritten on each pass, so after the loop it refers to the last
				// train spawned.
				gameplay.EnemyTrain = Instantiate (enemy [0],
                enemyPath.transform.GetChild (enemyposition [levelSuffle [gameplay.currentlevel-1]] [i]).transform.position,
                enemyPath.transform.GetChild (enemyposition [levelSuffle [gameplay.currentlevel-1]] [i]).transform.rotation);
                // because first Children has pathfollow script
                gameplay.EnemyTrain.transform.GetChild (0).GetComponent<PathFollow> ().path = 
                enemyPath.transform.GetChild (enemyposition [levelSuffle [gameplay.currentlevel-1]] [i]).transform.GetChild (0);
                // The spawned train is moved under its path object, so turning that path off later
                // also disables the train.
                enemyPath.transform.GetChild (enemyposition [levelSuffle [gameplay.currentlevel-1]] [i]).gameObject.SetActive (true);
                gameplay.EnemyTrain.transform.parent = enemyPath.transform.GetChild (enemyposition [levelSuffle [gameplay.currentlevel-1]] [i]).transform;

                 enemyPath.transform.GetChild (enemyposition [levelSuffle [gameplay.currentlevel-1]] [i]).gameObject.SetActive (true);
			
			}
        }
    }

}
