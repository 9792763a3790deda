/*
 * Dresses the player vehicle one second after Start. It finds the object tagged Player, reads the
 * saved vehicle, tyre and colour numbers from PlayerPrefs, instantiates four tyres onto its wheel
 * pivots and registers them in pbController.wheelObjs. It also tints the chosen body material and
 * writes the saved user name on both number plates. Because of the Invoke, the Player lookup
 * happens only then, not in Start.
 */
using UnityEngine;

public class GamePlayVehicleController : MonoBehaviour
{
    public playerBIKEControl pbController;
    GameObject playerVehicle;

    public Material CarMaterial;
    private Color DefaultCarColor;


    public int matIndex;

	public TextMesh NumPlateTextFront;
    public TextMesh NumPlateTextBack;



    // Use this for initialization
    void Start()
    {
        // Renderer.materials returns this renderer's own material instances, so tinting one
        // changes only this vehicle; the starting colour is kept for colour index 0.
        CarMaterial = transform.GetChild(0).gameObject.GetComponent<Renderer>().materials[matIndex];
        DefaultCarColor = CarMaterial.color;
        Invoke("WaitforCar", 1f);
    }
    

    void AddTyre(int cNum, int tNum)
    {
        // wheelObjs is replaced with a fresh four-slot array, and slot i - 1 receives wheel i's
        // tyre.
        pbController.wheelObjs = new Transform[4];

        for (int i = 1; i <= 4; i++)
        {
            GameObject newTyre = (GameObject)Instantiate(pbController.mGamePlayController.BikeTyres[tNum]);
            // Fixed hierarchy path: child 1, then the first child three times, then child i; a
            // vehicle without that layout makes GetChild throw.
            GameObject wheelSpin = playerVehicle.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(i).gameObject;

            newTyre.transform.parent = wheelSpin.transform;
            newTyre.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            newTyre.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            newTyre.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            pbController.wheelObjs[i - 1] = newTyre.transform;

            // Wheels 2 and 4 get their TyreSpin x negated so they spin mirrored; all four get
            // speed 1000.
            if (i == 2 || i == 4)
            {
                //flip tyre x-axis
                newTyre.GetComponent<TyreSpin>().x *= -1.0f;
            }
            newTyre.GetComponent<TyreSpin>().speed = 1000.0f;

            
        }
    }
    
    void WaitforCar()
    {
        playerVehicle = GameObject.FindGameObjectWithTag("Player");


        int cNum = PlayerPrefs.GetInt("SelectedVehicleNum");
        // Keys are built per vehicle, so vehicle 3 reads CarTyre3 and CarColor3; missing keys give
        // 0, the first tyre and the default colour.
        int tNum = PlayerPrefs.GetInt("CarTyre" + cNum);
        int colorNum = PlayerPrefs.GetInt("CarColor" + cNum);

        AddTyre(cNum, tNum);
        RefreshColors(colorNum);
        RefreshNumPlates();

    }
     
    void RefreshNumPlates()
    {
        string UserName = PlayerPrefs.GetString("UserName");
        NumPlateTextFront.text = UserName;
        NumPlateTextBack.text = UserName;
    }
    
    /// <summary>
    /// At most one AssignColor call matches: 0 restores the default, 1 to 9 pick green through
    /// black, and any other number leaves the material unchanged.
    /// </summary>
    void RefreshColors(int colNum)
    {
        Debug.Log("RefreshColors" + colNum);

        AssignColor(colNum, DefaultCarColor, 0);
        AssignColor(colNum, Color.green, 1);
        AssignColor(colNum, Color.blue, 2);
        AssignColor(colNum, Color.white, 3);
        AssignColor(colNum, Color.red, 4);
        AssignColor(colNum, Color.yellow, 5);
        AssignColor(colNum, Color.cyan, 6);
        AssignColor(colNum, Color.magenta, 7);
        AssignColor(colNum, Color.grey, 8);
        AssignColor(colNum, Color.black, 9);

    }

    void AssignColor(int selectedColorNum, Color color, int colorIndex)
    {
        if (selectedColorNum == colorIndex)
        {
            CarMaterial.color = color;
        }
    }
}
