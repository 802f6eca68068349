using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Runs an ATM cash-withdrawal minigame: a keypad amount, two one-time refill chores, then note
/// dispensing. Enter checks the amount and locks the keypad through stopPressing. The first valid
/// amount starts the cash refill and the second starts the receipt refill, each marked done in
/// GameManager. Later amounts play the note animation. The refills are driven by drag components,
/// and the controller's receiptPlaced, cashPlaced, srewTop, Untie and Tie advance them. closingPop
/// unlocks the keypad.
/// </summary>
public class withDrawlController_t : MonoBehaviour
{
    public Text pinTxt;
    public GameObject padButton, hint, oneHundred, fifty, textLid, closeLid, slip, nextbutton;
    public GameObject text1, text2;
    public static withDrawlController_t obj;
    long prefix, postfix;
    public bool stopPressing = false;

    [Space(20)]
    public bool isCashFilled = false;
    public GameObject outofCash, cashpopup, screwDriver, screwDriverTop, door, cash;
    public Sprite openScrew, closeScrew;
    public GameObject[] screws;
    GameObject screw;

    [Space(20)]
    public bool isReceiptFilled;
    public GameObject outofRecepit, recepitPopup, reciptDoor, roll;

    void Start()
    {
        // Forces a 2:3 portrait aspect (640 by 960).
        Camera.main.aspect = 640f / 960f;
        // Static reference to the latest started instance, for access from other scripts.
        obj = this;
        pinTxt.text = string.Empty;
    }

    void Update()
    {

    }
    public void EnterPin(int val)
    {
        // The click sound plays even while input is locked.
        AudioScript.instance.playMusic(-111);
        if (!stopPressing)
        {
            pinTxt.text = pinTxt.text + val;
        }
    }
    public void clear()
    {
        AudioScript.instance.playMusic(-111);
        if (!stopPressing)
        {
            string val = pinTxt.text;
            string newstr = string.Empty;
            // Copies every character except the last, so "125" becomes "12" and an empty text
            // stays empty.
            for (int i = 0; i < val.Length - 1; i++)
            {
                newstr = newstr + val[i];
            }
            pinTxt.text = newstr;
        }
    }

    public void Cancel()
    {
        AudioScript.instance.playMusic(-111);
        if (!stopPressing)
            Application.LoadLevel("AtmOptions");
    }

    public void Enter()
    {
        AudioScript.instance.playMusic(-111);
        if (!stopPressing)
        {
            stopPressing = true;
            string pin = pinTxt.text;
            long value;
            // An empty or unparseable entry counts as 0, which falls through to the hint.
            if (!long.TryParse(pin, out value))
                value = 0;
            // Amounts above 50000 silently clear the entry. "75" fails the multiple-of-50 test and
            // 0 fails the positive test; both show the hint and unlock the keypad.
            if (value <= 50000)
            {
                if (value % 50 == 0)
                {
                    if (value > 0)
                    {
                        // Each refill happens only once, cash first and then receipt. The amount
                        // that triggered it is discarded, because closingPop clears the entry
                        // afterwards.
                        if (!GameManager.Instance.IsCash)
                        {
                            GameManager.Instance.IsCash = true;
                            padButton.SetActive(false);
                            outofCash.SetActive(true);
                            StartCoroutine(cashAdding());
                        }
                        else if (!GameManager.Instance.IsRecsipt)
                        {
                            GameManager.Instance.IsRecsipt = true;
                            padButton.SetActive(false);
                            outofRecepit.SetActive(true);
                            StartCoroutine(receiptAdding());
                        }
                        else
                        {
                            // Since value is a multiple of 50, postfix is always 0 or 50: 350
                            // gives three 100 notes and one 50.
                            prefix = value / 100;
                            postfix = value - prefix * 100;
                            print("value" + value);
                            print("prefix" + prefix);
                            print("postfix" + postfix);
                            textLid.SetActive(true);
                            closeLid.SetActive(false);
                            StartCoroutine(generate100());
                        }
                    }
                    else
                    {
                        hint.SetActive(true);
                        stopPressing = false;
                        print("na jani wapis");
                    }
                }
                else
                {
                    hint.SetActive(true);
                    stopPressing = false;
                    print("na jani wapis");
                }
            }
            else
            {
                pinTxt.text = string.Empty;
                stopPressing = false;
            }
        }
    }

    #region Receipt part
    public IEnumerator receiptAdding()
    {
        yield return new WaitForSeconds(2);
        recepitPopup.SetActive(true);

        // The door opens first, then the roll slides in and gets rollDrag plus an endless gray
        // pulse to invite dragging.
        reciptDoor.transform.DOMoveY(-2.7f, 1f).SetDelay(0.5f).OnComplete(() =>
        {
            roll.transform.DOMoveX(1.8f, 1, false).OnComplete(() =>
            {
                roll.AddComponent<rollDrag>();
                roll.GetComponent<SpriteRenderer>().DOColor(Color.gray, 1).SetLoops(-1);
            });
        });

    }
    public void receiptPlaced(GameObject temp)
    {
        roll.transform.DOMove(temp.transform.position, 1).OnComplete(() =>
        {
            // Sorting order 33 draws the roll in front of the other sprites around it.
            roll.GetComponent<SpriteRenderer>().sortingOrder = 33;
            reciptDoor.transform.DOMoveY(-1.82f, 1f).SetDelay(0.5f).OnComplete(() =>
            {
                StartCoroutine(closingPop());
            });
        });
    }
    #endregion

    #region cash part
    public IEnumerator cashAdding()
    {
        yield return new WaitForSeconds(2);
        cashpopup.SetActive(true);

        // The screwdriver slides in and becomes draggable, pulsing gray until it is picked up.
        screwDriver.transform.DOMoveX(2.5f, 1, false).OnComplete(() =>
        {
            screwDriver.AddComponent<screwDriverDrag>();
            screwDriver.GetComponent<SpriteRenderer>().DOColor(Color.gray, 1).SetLoops(-1);
        });
    }
    public void srewTop(GameObject placees)
    {
        // Remembers the target screw so Untie can move it.
        screw = placees;
        screwDriver.transform.position = new Vector3(3.77f, -1.65f, 0);
        screwDriverTop.transform.position = placees.transform.position;
        screwDriverTop.SetActive(true);
        // The first four uses remove screws. From then on, toUntie is 4 or more and screwTie is
        // attached instead, with the child sprite unflipped.
        if (toUntie < 4)
            screwDriverTop.AddComponent<screwUntie>();
        else
        {
            screwDriverTop.AddComponent<screwTie>();
            screwDriverTop.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().flipX = false;
        }
    }
    int toUntie = 0;
    public void Untie()
    {
        // Removes the handler and the collider it required, so the next AddComponent attaches a
        // fresh pair.
        Destroy(screwDriverTop.GetComponent<screwUntie>());
        Destroy(screwDriverTop.GetComponent<BoxCollider>());
        screw.GetComponent<SpriteRenderer>().sprite = openScrew;
        screw.transform.DOMoveY(-6, 1).OnComplete(() =>
        {
            // The removed screw is parked at a fixed local position after dropping out of view.
            screw.transform.localPosition = new Vector3(4.14f, 0, 0);
            toUntie++;
            // The screwdriver comes back for each of the four screws. After the fourth, the door
            // opens and the cash slides in with cashDrag.
            if (toUntie < 4)
            {
                screwDriver.transform.DOMoveX(2.5f, 1, false).OnComplete(() =>
                {
                    screwDriver.AddComponent<screwDriverDrag>();
                    screwDriver.GetComponent<SpriteRenderer>().DOColor(Color.gray, 1).SetLoops(-1);
                });
            }
            else
            {
                door.transform.DOMoveY(-0.61f, 1f).OnComplete(() =>
                {
                    cash.transform.DOMove(new Vector3(2.37f, -1.81f, 0f), 1).OnComplete(() =>
                    {
                        cash.AddComponent<cashDrag>();
                        cash.GetComponent<SpriteRenderer>().DOColor(Color.gray, 1).SetLoops(-1);
                    });
                });
            }
        });
    }
    int totie = 0;
    public void Tie()
    {
        Destroy(screwDriverTop.GetComponent<screwTie>());
        Destroy(screwDriverTop.GetComponent<BoxCollider>());
        // Both counters go up together. cashPlaced already refitted screws[0] to door child 4, so
        // the first Tie moves screws[1] to child 5, and so on up to screws[3] at child 7.
        totie++;
        toUntie++;
        // When the fourth tie finishes, totie reaches 4 and the refill closes.
        if (totie < 4)
        {
            screws[totie].transform.DOMove(door.transform.GetChild(toUntie).transform.position, 1).OnComplete(() =>
            {
                screws[totie].GetComponent<SpriteRenderer>().sprite = closeScrew;
                screws[totie].GetComponent<BoxCollider>().enabled = true;
                screwDriver.transform.DOMoveX(2.5f, 1, false).OnComplete(() =>
                {
                    screwDriver.AddComponent<screwDriverDrag>();
                    screwDriver.GetComponent<SpriteRenderer>().DOColor(Color.gray, 1).SetLoops(-1);
                });
            });
        }
        else
        {
            StartCoroutine(closingPop());
        }
    }
    #endregion


    /// <summary>
    /// Hides the popups after one second and re-enables the keypad one second later. The entry is
    /// cleared, so the amount must be typed again.
    /// </summary>
    public IEnumerator closingPop()
    {
        yield return new WaitForSeconds(1);
        cashpopup.SetActive(false);
        recepitPopup.SetActive(false);
        outofCash.SetActive(false);
        outofRecepit.SetActive(false);
        yield return new WaitForSeconds(1);

        padButton.SetActive(true);
        pinTxt.text = string.Empty;
        stopPressing = false;
    }

    public void cashPlaced(GameObject temp)
    {
        cash.transform.DOMove(temp.transform.position, 1).OnComplete(() =>
        {
            // Sorting order 23 draws the cash in front of the other sprites around it.
            cash.GetComponent<SpriteRenderer>().sortingOrder = 23;
            door.transform.DOMoveY(-1.8f, 1f).OnComplete(() =>
            {
                // Starts the re-tightening: totie is still 0 here and toUntie is 4 after the four
                // removals.
                screws[totie].transform.DOMove(door.transform.GetChild(toUntie).transform.position, 1).OnComplete(() =>
                {
                    screws[totie].GetComponent<SpriteRenderer>().sprite = closeScrew;
                    screws[totie].GetComponent<BoxCollider>().enabled = true;
                    screwDriver.transform.DOMoveX(2.5f, 1, false).OnComplete(() =>
                    {
                        screwDriver.AddComponent<screwDriverDrag>();
                        screwDriver.GetComponent<SpriteRenderer>().DOColor(Color.gray, 1).SetLoops(-1);
                    });
                });
            });
        });

    }

    public IEnumerator generate100()
    {
        AudioScript.instance.playMusic(9);
        yield return new WaitForSeconds(0.2f);
        padButton.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        // Each 100 note spawns at y -4.324 and slides to -4.781 over 2 seconds. The shared
        // noteSort counter stacks each new note above the previous ones.
        while (prefix > 0)
        {
            GameObject tempObj = Instantiate(oneHundred, new Vector3(0, -4.324f, 0), Quaternion.identity);
            tempObj.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.noteSort;
            StaticVariables.noteSort++;
            tempObj.transform.DOMoveY(-4.781f, 2);
            yield return new WaitForSeconds(2);
            prefix--;
        }
        // The 50 note is handled in its own coroutine. Otherwise the lids swap and the slip, next
        // button and "Hit" particles show at once.
        if (postfix > 0)
        {
            StartCoroutine(generate50());
        }
        else
        {
            textLid.SetActive(false);
            closeLid.SetActive(true);
            text1.SetActive(false);
            text2.SetActive(false);
            AudioScript.instance.playMusic(9);
            slip.SetActive(true);
            nextbutton.SetActive(true);
            GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
            AudioScript.instance.playMusic(8);
        }
    }
    public IEnumerator generate50()
    {
        GameObject tempObj = Instantiate(fifty, new Vector3(0, -4.324f, 0), Quaternion.identity);
        tempObj.GetComponent<SpriteRenderer>().sortingOrder = StaticVariables.noteSort;
        StaticVariables.noteSort++;
        tempObj.transform.DOMoveY(-4.781f, 2);
        yield return new WaitForSeconds(2);
        textLid.SetActive(false);
        closeLid.SetActive(true);
        text1.SetActive(false);
        text2.SetActive(false);
        // Two extra seconds pass after the 50 note before the slip appears.
        yield return new WaitForSeconds(2);
        AudioScript.instance.playMusic(9);
        slip.SetActive(true);
        nextbutton.SetActive(true);
        GameObject.Find("Hit").GetComponent<ParticleSystem>().Play();
        AudioScript.instance.playMusic(8);
    }
    public  void nextScene()
    {
        AudioScript.instance.playMusic(0);
        // Stores a "lvl2" flag as the string "true" before loading the login scene.
        PlayerPrefs.SetString("lvl2", "true");
        Application.LoadLevel("AtmLogin");
    }
}
