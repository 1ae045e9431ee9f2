/*
 * Scrolls a looping strip of saved-item thumbnails by drag and flick, then snaps it into place.
 * Four row objects, LOAD_red_0 to LOAD_red_3, each hold the same "Load scroll" clip paused a
 * quarter loop apart, and their clip times are the scroll position. Update turns a vertical drag
 * into a force and replays all rows by it each frame while it decays. After release, once the
 * force is below a threshold, it calls Snap, which shifts every row by one common frame offset so
 * their spacing holds. OpenCategory fills the rows from Parser.listSaveItem and resets their
 * positions; a tap on a card snaps that card's row and passes the tap on to the card.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
public class LoadKarticeManager : MonoBehaviour {

    public GameObject kamera;

    /// <summary>
    /// Follows the sign of force on each scrolling frame: true for positive force, false for
    /// negative, and left as it was once force reaches zero.
    /// </summary>
    public bool isBackward;

    /// <summary>
    /// Rows needed to show every save, recomputed by OpenCategory; the initial 200 holds only until
    /// then.
    /// </summary>
    public int countKartice = 200;


    /// <summary>
    /// Thumbnails per row and the divisor in OpenCategory's row count, so it must not be zero.
    /// </summary>
    public int thumbCount = 2;



    /// <summary>
    /// Screen pixels per world unit of the camera's view height, set in Start.
    /// </summary>
    private float aspectRatio;
    public float speed = 10;

    private float StartY;
    private float EndY;
    /// <summary>
    /// Scroll amount passed to PlayFrame each frame; its sign is the direction, and it decays every
    /// frame until it is snapped or zeroed.
    /// </summary>
    private float force;

    private GameObject clickedOn;
    private bool isScrollMode;

    /// <summary>
    /// Length of the scroll clip in frames; normalized clip times are multiplied or divided by it
    /// to convert between frames and the 0 to 1 range.
    /// </summary>
    private float frameCount = 220;


    private float snapToFrame = 90;//Main Camera START


    private string karticaScrol = "Load scroll";


    private Vector3 myOldPosition;


    // Use this for initialization
    void Awake()
    {
        myOldPosition = transform.localPosition;

    }
    /// <summary>
    /// Does nothing unless Parser.listSaveItem holds at least one item.
    /// </summary>
    public void OpenCategory()
    {
        Debug.Log("Parser.listSaveItem = " + (Parser.listSaveItem != null ? Parser.listSaveItem.Count.ToString() : "null"));
        if (Parser.listSaveItem != null && Parser.listSaveItem.Count != 0)
        {

            SetKartice();
            GameObject.Find("Main Camera").animation.PlayFromStart("Meni ide ka load");
            kamera.animation.PlayFromStart("Meni ide ka load interfejs");




            // Ceiling division of saves by thumbCount: 7 saves at 2 per row give 3 + 1 = 4 rows,
            // while 8 give exactly 4.
            countKartice = Parser.listSaveItem.Count / thumbCount + ((Parser.listSaveItem.Count % thumbCount == 0) ? 0 : 1);

            // Each row starts its SetStartNum coroutine by name with the argument 0.1f.
            transform.FindChild("LOAD_red_0").GetComponent<LoadKartica>().StartCoroutine("SetStartNum", 0.1f);
            transform.FindChild("LOAD_red_1").GetComponent<LoadKartica>().StartCoroutine("SetStartNum", 0.1f);
            transform.FindChild("LOAD_red_2").GetComponent<LoadKartica>().StartCoroutine("SetStartNum", 0.1f);
            transform.FindChild("LOAD_red_3").GetComponent<LoadKartica>().StartCoroutine("SetStartNum", 0.1f);






            // Puts the rows back at their quarter-loop offsets, so a reopened list starts from the
            // same layout.
            setStartPosition();

        }
        else
        {
        }

    }
    public void ClearKartice()
    {
        transform.FindChild("LOAD_red_0").GetComponent<LoadKartica>().ClearThumb();
        transform.FindChild("LOAD_red_1").GetComponent<LoadKartica>().ClearThumb();
        transform.FindChild("LOAD_red_2").GetComponent<LoadKartica>().ClearThumb();
        transform.FindChild("LOAD_red_3").GetComponent<LoadKartica>().ClearThumb();
    }


    void SetKartice()
    {
        transform.FindChild("LOAD_red_0").GetComponent<LoadKartica>().SetThumb();
        transform.FindChild("LOAD_red_1").GetComponent<LoadKartica>().SetThumb();
        transform.FindChild("LOAD_red_2").GetComponent<LoadKartica>().SetThumb();
        transform.FindChild("LOAD_red_3").GetComponent<LoadKartica>().SetThumb();
    }

    /// <summary>
    /// Drops any pending tap, drag and momentum before resetting each row, so the next press starts
    /// from rest.
    /// </summary>
    public void Restart()
    {
        isScrollMode = false;
        clickedOn = null;
        force = 0;

        transform.FindChild("LOAD_red_0").GetComponent<LoadKartica>().Restart();
        transform.FindChild("LOAD_red_1").GetComponent<LoadKartica>().Restart();
        transform.FindChild("LOAD_red_2").GetComponent<LoadKartica>().Restart();
        transform.FindChild("LOAD_red_3").GetComponent<LoadKartica>().Restart();



    }
    public void SetLanguage()
    {
        transform.FindChild("LOAD_red_0").GetComponent<LoadKartica>().SetLanguage();
        transform.FindChild("LOAD_red_1").GetComponent<LoadKartica>().SetLanguage();
        transform.FindChild("LOAD_red_2").GetComponent<LoadKartica>().SetLanguage();
        transform.FindChild("LOAD_red_3").GetComponent<LoadKartica>().SetLanguage();

    }

    public void StopOpenCategory()
    {
        StopCoroutine("OpenCategory");
    }

    /// <summary>
    /// Waits one frame, then subtracts 0.6 from force; with no button held this is above the 0.1
    /// snap threshold, so the strip coasts backward while the force decays, and then Snap runs.
    /// </summary>
    IEnumerator ForceScroll()
    {
        yield return null;
        force -= 0.6f;
    }

    // Use this for initialization
    void Start()
    {
        aspectRatio = Screen.height / (kamera.camera.orthographicSize * 2);
    }

    /// <summary>
    /// Pauses each row at frames 0, 55, 110 and 165 of 220, which are normalized 0, 0.25, 0.5 and
    /// 0.75; speed 0 stops the clip from advancing by itself.
    /// </summary>
    public void setStartPosition()
    {
        transform.FindChild("LOAD_red_0").animation[karticaScrol].normalizedTime = 0 / frameCount;
        transform.FindChild("LOAD_red_0").animation[karticaScrol].speed = 0;
        transform.FindChild("LOAD_red_0").animation.Play(karticaScrol);


        transform.FindChild("LOAD_red_1").animation[karticaScrol].normalizedTime = 55 / frameCount;
        transform.FindChild("LOAD_red_1").animation[karticaScrol].speed = 0;
        transform.FindChild("LOAD_red_1").animation.Play(karticaScrol);


        transform.FindChild("LOAD_red_2").animation[karticaScrol].normalizedTime = 110 / frameCount;
        transform.FindChild("LOAD_red_2").animation[karticaScrol].speed = 0;
        transform.FindChild("LOAD_red_2").animation.Play(karticaScrol);


        transform.FindChild("LOAD_red_3").animation[karticaScrol].normalizedTime = 165 / frameCount;
        transform.FindChild("LOAD_red_3").animation[karticaScrol].speed = 0;
        transform.FindChild("LOAD_red_3").animation.Play(karticaScrol);
    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetMouseButtonDown(0))
        {

            clickedOn = RaycastFunction(Input.mousePosition);
            if (clickedOn != null)
            {

                // Cards, the Delete button and the two button textures start as possible taps; any
                // other hit, or no hit at all, starts in scroll mode.
                if (clickedOn.name == "KARTICA LOAD 0" || clickedOn.name == "KARTICA LOAD 1" || clickedOn.name == "Delete" ||
                     clickedOn.name == "Textura Dugmici_11" || clickedOn.name == "Textura Dugmici_12")
                {
                    isScrollMode = false;
                }
                else
                {
                    isScrollMode = true;
                }


            }
            else
            {
                isScrollMode = true;
            }


            // Both ends are reset, so the first drag frame measures movement from the press point.
            StartY = EndY = Input.mousePosition.y;
        }
        else if (Input.GetMouseButtonUp(0))
        {

            GameObject clickOther = RaycastFunction(Input.mousePosition);
            // A tap only counts if the release lands on the same object that was pressed and no
            // drag turned it into a scroll. A release with no press on record is no tap.
            if (!isScrollMode && clickedOn != null && clickOther == clickedOn)
            {
                if (clickedOn.name == "KARTICA LOAD 0" || clickedOn.name == "KARTICA LOAD 1")
                {
                    // A card's parent is its row, so that row is moved to the snap frame before
                    // the card handles the tap.
                    SnapToMode(clickedOn.transform.parent.name);
                    clickedOn.GetComponent<LoadItem>().clikOnMe();
                }
                else
                {
                    Debug.Log(" clickOther = " + clickOther.name);
                }
            }

        }

        // Dragging counts only when the press landed on some collider other than DugmeBack0; a
        // press on empty space leaves clickedOn null and never builds force.
        if (Input.GetMouseButton(0) && clickedOn != null && clickedOn.name != "DugmeBack0")
        {

            // World y of the screen origin; subtracting it from the world point of a pixel offset
            // turns that offset into a world distance.
            float parentY = kamera.camera.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;


            if (!isScrollMode)
            {
                // A tap becomes a scroll once the pointer moves more than a fifth of the pressed
                // collider's height, for example 0.3 units on a 1.5-unit card; the release then no
                // longer counts as a tap.
                if (Mathf.Abs(kamera.camera.ScreenToWorldPoint(new Vector3(0, Input.mousePosition.y - StartY, 0)).y - parentY) > 0.2 * clickedOn.collider.bounds.size.y)
                {



                    isScrollMode = true;
                }
            }
            else
            {
                EndY = Input.mousePosition.y;
                // Dragging up makes StartY - EndY negative, so force falls; for example, 0.5 world
                // units in a 0.02 s frame at speed 10 subtracts 0.1.
                force += (kamera.camera.ScreenToWorldPoint(new Vector3(0, StartY - EndY, 0)).y - parentY) * Time.deltaTime * speed;

                // Moving the start point each frame makes each frame add only its own movement.
                StartY = EndY;

            }

        }


        // Below 1e-5 the force is set to zero, so the endless decay stops replaying the rows.
        if (Mathf.Abs(force) > 0.00001)
        {


            if (force > 0)
            {
                isBackward = true;
            }
            else
            {
                isBackward = false;
            }

            // Snapping waits for release and a slow force; the return skips this frame's playback
            // and decay, and Snap sets force to 0.
            if (!Input.GetMouseButton(0) && Mathf.Abs(force) < 0.1f)
            {

                Snap();
                return;
            }

            // The rows advance by force: a positive force plays the clip forward, so a row that passes
            // the loop's end comes in before the others and takes the row four back.
            StartCoroutine(transform.FindChild("LOAD_red_0").animation.PlayFrame(karticaScrol, force, frameCount, transform.FindChild("LOAD_red_0").GetComponent<LoadKartica>()));
            StartCoroutine(transform.FindChild("LOAD_red_1").animation.PlayFrame(karticaScrol, force, frameCount, transform.FindChild("LOAD_red_1").GetComponent<LoadKartica>()));
            StartCoroutine(transform.FindChild("LOAD_red_2").animation.PlayFrame(karticaScrol, force, frameCount, transform.FindChild("LOAD_red_2").GetComponent<LoadKartica>()));
            StartCoroutine(transform.FindChild("LOAD_red_3").animation.PlayFrame(karticaScrol, force, frameCount, transform.FindChild("LOAD_red_3").GetComponent<LoadKartica>()));


            // Friction is 8% per frame while held and 2% after release, so a flick of 0.5 coasts
            // about 80 frames before it drops under 0.1 and snaps.
            if (Input.GetMouseButton(0))
            {

                force *= 0.92f;
            }
            else
            {
                force *= 0.98f;
            }

        }
        else
            force = 0;
    }

    /// <summary>
    /// Casts from the pointer through kamera up to 500 units against layer 0 only (mask 1) and
    /// returns the nearest hit's GameObject, or null on a miss.
    /// </summary>
    GameObject RaycastFunction(Vector3 vector)
    {
        int layerMask = 1;

        Ray ray = kamera.camera.ScreenPointToRay(vector);
        RaycastHit raycastHit;
        if (Physics.Raycast(ray, out raycastHit, 500f, layerMask))
        {
            return raycastHit.collider.gameObject;
        }


        return null;
    }

    /// <summary>
    /// Finds the row whose clip time lies nearest the snap point, keeping the earlier row on a tie,
    /// and moves every row by that row's distance.
    /// </summary>
    void Snap()
    {
        float snapTo = this.snapToFrame / frameCount;
        force = 0;
        float snapToFrame = transform.FindChild("LOAD_red_0").animation[karticaScrol].normalizedTime - snapTo;

        if (Mathf.Abs(snapToFrame) > Mathf.Abs(transform.FindChild("LOAD_red_1").animation[karticaScrol].normalizedTime - snapTo))
        {
            snapToFrame = transform.FindChild("LOAD_red_1").animation[karticaScrol].normalizedTime - snapTo;
        }
        if (Mathf.Abs(snapToFrame) > Mathf.Abs(transform.FindChild("LOAD_red_2").animation[karticaScrol].normalizedTime - snapTo))
        {
            snapToFrame = transform.FindChild("LOAD_red_2").animation[karticaScrol].normalizedTime - snapTo;
        }
        if (Mathf.Abs(snapToFrame) > Mathf.Abs(transform.FindChild("LOAD_red_3").animation[karticaScrol].normalizedTime - snapTo))
        {
            snapToFrame = transform.FindChild("LOAD_red_3").animation[karticaScrol].normalizedTime - snapTo;
        }



        // Negated so the offset carries the chosen row onto the snap point; a row at frame 80
        // gives about +10 frames, and Floor turns a negative offset such as -10.5 into -11.
        snapToFrame *= -1;

        StartCoroutine(transform.FindChild("LOAD_red_0").animation.Play(karticaScrol, Mathf.Floor(snapToFrame * frameCount), frameCount));
        StartCoroutine(transform.FindChild("LOAD_red_1").animation.Play(karticaScrol, Mathf.Floor(snapToFrame * frameCount), frameCount));
        StartCoroutine(transform.FindChild("LOAD_red_2").animation.Play(karticaScrol, Mathf.Floor(snapToFrame * frameCount), frameCount));
        StartCoroutine(transform.FindChild("LOAD_red_3").animation.Play(karticaScrol, Mathf.Floor(snapToFrame * frameCount), frameCount));
    }

    /// <summary>
    /// Applies the same shift as Snap, but measured from the named row whether or not it is
    /// nearest; mode must be a child name such as LOAD_red_2.
    /// </summary>
    void SnapToMode(string mode)
    {
        float snapTo = this.snapToFrame / frameCount;
        force = 0;
        float snapToFrame = transform.FindChild(mode).animation[karticaScrol].normalizedTime - snapTo;

        snapToFrame *= -1;

        StartCoroutine(transform.FindChild("LOAD_red_0").animation.Play(karticaScrol, Mathf.Floor(snapToFrame * frameCount), frameCount));
        StartCoroutine(transform.FindChild("LOAD_red_1").animation.Play(karticaScrol, Mathf.Floor(snapToFrame * frameCount), frameCount));
        StartCoroutine(transform.FindChild("LOAD_red_2").animation.Play(karticaScrol, Mathf.Floor(snapToFrame * frameCount), frameCount));
        StartCoroutine(transform.FindChild("LOAD_red_3").animation.Play(karticaScrol, Mathf.Floor(snapToFrame * frameCount), frameCount));
    }
}
