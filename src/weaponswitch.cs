/*
 * Keeps the guns a player carries and which one is shown. Awake adds guns saved as unlocked in
 * PlayerPrefs, taken from WeaponList by name, and OnTriggerEnter adds guns picked up in the scene.
 * The SwitchWeapon button cycles through WeaponInventory, showing one gun and its icon. WeaponList
 * is the shared catalogue: gun lookups match its entries' names, and icons are found by a gun's
 * position in it.
 */
using System.Collections.Generic;
using UnityEngine;
using ControlFreak2;
using UnityEngine.AI;

namespace SWS {
    public class weaponswitch : MonoBehaviour {
        Animator animator;
        public GameObject currentWeapon;
        public GameObject currentWeaponGUI;
        /// <summary>
        /// Inventory slot of the shown gun. It starts at 0, matching Start's choice of slot 0.
        /// </summary>
        [SerializeField]
        private int index;
        /// <summary>
        /// Holds catalogue objects from WeaponList, not the pickups themselves. Every add checks
        /// Contains first, so a gun appears at most once.
        /// </summary>
        public List<GameObject> WeaponInventory = new List<GameObject>();
        public List<GameObject> WeaponInventoryGUI = new List<GameObject>();
        /// <summary>
        /// Entries are matched only by exact name against the fixed strings below and against
        /// pickup object names.
        /// </summary>
        public List<GameObject> WeaponList = new List<GameObject>();

        [SerializeField]
        NavMeshAgent agent;
        private ThirdPersonCharacterControl thirdPersonController;

        void Awake()
        {
            animator = GetComponentInParent<Animator>();
            thirdPersonController = GetComponent<ThirdPersonCharacterControl>();

            // GetInt returns 0 for a missing key, so a gun is added only when its key was saved as
            // 1. Each key is its own string, separate from the gun name it unlocks.
            if(PlayerPrefs.GetInt("Benilli") == 1 )
            {
                // The three blocks run in this order, so saved guns follow any Inspector-assigned
                // ones as Benelli_M4, GrenadeLauncher, then KRISS_Vector.
                foreach (var item in WeaponList)
                {

                    if (item.name == "Benelli_M4")
                    {
                        if (WeaponInventory.Contains(item.gameObject))
                        {
                            Debug.Log("already exist");
                        }
                        else
                        {
                            WeaponInventory.Add(item);
                        }
                    }
                }


            }
            if (PlayerPrefs.GetInt("GrenadeLauncher") == 1)
            {
                foreach (var item in WeaponList)
                {

                    if (item.name == "GrenadeLauncher")
                    {
                        if (WeaponInventory.Contains(item.gameObject))
                        {
                            Debug.Log("already exist");
                        }
                        else
                        {
                            WeaponInventory.Add(item);
                        }
                    }
                }


            }
            if (PlayerPrefs.GetInt("KRISS_Vector") == 1)
            {
                foreach (var item in WeaponList)
                {

                    if (item.name == "KRISS_Vector")
                    {
                        if (WeaponInventory.Contains(item.gameObject))
                        {
                            Debug.Log("already exist");
                        }
                        else
                        {
                            WeaponInventory.Add(item);
                        }
                    }
                }


            }
        
        
        
        
        
        
        }


        void Start()
        {
            // Awake has already added the saved guns, so slot 0 is the first gun in the list. Its icon
            // is the one at its WeaponList position. The inventory must hold a gun here, or indexing throws.
            currentWeapon = WeaponInventory[0];
            currentWeaponGUI = WeaponInventoryGUI[WeaponList.IndexOf(currentWeapon)];
        }

        // Update is called once per frame
        void Update()
        {
            // ControlFreak2 reports the button only on the frame it is pressed, so one press
            // switches once.
            if (CF2Input.GetButtonDown("SwitchWeapon"))
            {
                // switchWeapon calls MoveBackPlayerSpeedToNormal first, so by the end of this
                // frame Speed is 5.
                thirdPersonController.Speed = 0;
                Debug.Log("switch weapaon");
                switchWeapon();
            }
        }
        /// <summary>
        /// Public, and sets a fixed 5 whatever the speed was before.
        /// </summary>
        public void MoveBackPlayerSpeedToNormal()
        {
            thirdPersonController.Speed = 5;
        }
        void switchWeapon()
        {
            MoveBackPlayerSpeedToNormal();

            // Wraps to the first gun after the last one. With 3 guns, index 2 goes back to 0. Guns are
            // carried in the order they came, so the icon is picked by the gun's WeaponList position:
            // WeaponInventoryGUI holds an icon for every WeaponList gun, at the same position.
            if (index + 1 > WeaponInventory.Count - 1)
            {
                index = 0;
            }
            else
            {
                index = index + 1;
            }
            // The old icon is hidden before currentWeapon is reassigned, while the old icon
            // reference is still held.
            currentWeaponGUI.SetActive(false);
            currentWeapon = WeaponInventory[index];
            currentWeaponGUI = WeaponInventoryGUI[WeaponList.IndexOf(currentWeapon)];

            // Each pass hides the item and then re-shows currentWeapon. After the loop, only the
            // chosen gun among the carried ones is active. The icon is turned on when the loop
            // meets the item whose name matches.
            foreach (GameObject item in WeaponInventory)
            {
                item.SetActive(false);
                if (item.name == currentWeapon.name)
                {
                    currentWeaponGUI.SetActive(true);
                }
                currentWeapon.SetActive(true);
              
            }
            
        }






        /// <summary>
        /// The tag picks which block runs, and the collider's object name must equal a catalogue
        /// entry's name. For example, a pickup tagged and named KRISS_Vector adds that catalogue
        /// gun to the end of the inventory and is destroyed. If that gun is already carried, the
        /// pickup stays in the scene.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Benelli_M4")
            {
                foreach (var item in WeaponList)
                {

                    if (other.name== item.name)
                    {
                        if(WeaponInventory.Contains(item.gameObject))
                        {
                            Debug.Log("already exist");
                        }
                        else
                        {
                            WeaponInventory.Add(item);
                            // Only the pickup is destroyed. The gun added to the inventory is the
                            // separate catalogue object.
                            Destroy(other.gameObject);
                        }
                    }
                }
                

            }
            if (other.tag == "KRISS_Vector")
            {

                foreach (var item in WeaponList)
                {

                    if (other.name == item.name)
                    {
                        if (WeaponInventory.Contains(item.gameObject))
                        {
                            Debug.Log("already exist");
                        }
                        else
                        {
                            WeaponInventory.Add(item);
                            Destroy(other.gameObject);
                        }
                    }
                }


            }
            if (other.tag == "GrenadeLauncher")
            {

                foreach (var item in WeaponList)
                {

                    if (other.name == item.name)
                    {
                        if (WeaponInventory.Contains(item.gameObject))
                        {
                            Debug.Log("already exist");
                        }
                        else
                        {
                            WeaponInventory.Add(item);
                            Destroy(other.gameObject);
                        }
                    }
                }


            }


        }
    }






}
