/*
 * Sets up a gameplay level from the saved "LevelSelected" number. Awake picks the vehicle for that
 * level and activates the containers, boxes and buttons it needs. It registers the vehicle as
 * StartGame.cars[0] and CarUI.SelectedCar, chooses the camera and, on some levels, moves the
 * vehicle and the player to start points and shows the truck model that matches "carSelected".
 * Start runs after every Awake: it turns off the truck camera for levels 1 and 3, activates
 * levels[LevelNum - 1] and writes the objective text. EndPoint increments droppedCharacters and
 * CarUI sets parked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {
	int LevelNum,LevelsUnlock;
	public GameObject[] levels;
	public GameObject startPoint,UIController;
	public int totalCharacters, pickedCharacters,droppedCharacters;
	bool picked;
	public GameObject[] points;
	public GameObject timer;
	public Text passengerLeft;
	public GameObject RainObjs,RainObjs1;
	bool LevelComp;
	public Material night,day;
	public int truckNo;
	public GameObject[] trucks;
	public GameObject carUI,selectedCar,carCollection,pickUpTruck,jointTruck,Container,Car;
	public Camera truckCam,playerCam;
	public GameObject playerControls,truckControls,player;
	public GameObject[] boxes;
	public GameObject playerEnter,parkBtn;
	public bool parked;
	public Text ObjText,putBoxes;
	GameObject truckStart,playerStart;
	public GameObject carLoaderContainer,oilContainer,animalContainer;
	
	
	
	// Use this for initialization
	
	void Awake () {
		// The key is "LevelSelected" with a capital L, matching LevelSelection.
		LevelNum = PlayerPrefs.GetInt("LevelSelected",1);
		// Levels 1 and 3 start with player active under the player camera and truck controls off.
		// Both the pickup truck and player are moved to the level's start points.
		if(LevelNum==1 || LevelNum == 3){
			player.SetActive(true);
			pickUpTruck.SetActive(true);
			selectedCar = pickUpTruck;
			carCollection.GetComponent<StartGame>().cars[0] = selectedCar;
			// Every branch writes the chosen vehicle to both StartGame.cars[0] and
			// CarUI.SelectedCar, so the on-screen buttons act on that vehicle.
			carUI.GetComponent<CarUI>().SelectedCar = selectedCar.GetComponent<AxisCarController>();
			playerCam.gameObject.SetActive(true);
			truckControls.SetActive(false);
			TruckStartPoint();
			PlayerStartPoint();
			// Pickup-truck levels read carSelected with default 1: 1 shows trucks[0], 4 shows
			// trucks[3], and any other value leaves both as set in the scene.
			if(PlayerPrefs.GetInt("carSelected",1)==1){
				trucks[0].SetActive(true);
				trucks[3].SetActive(false);
			}
			else if(PlayerPrefs.GetInt("carSelected",1)==4){
				trucks[0].SetActive(false);
				trucks[3].SetActive(true);
			}
		}
		else if(LevelNum==2 ||LevelNum ==4){
			boxes[0].SetActive(true);
			boxes[1].SetActive(true);
			boxes[2].SetActive(true);
			parkBtn.SetActive(true);
			pickUpTruck.SetActive(true);
			selectedCar = pickUpTruck;
			carCollection.GetComponent<StartGame>().cars[0] = selectedCar;
			carUI.GetComponent<CarUI>().SelectedCar = selectedCar.GetComponent<AxisCarController>();
			truckCam.gameObject.SetActive(true);
			playerControls.SetActive(false);
			TruckStartPoint();
			if(PlayerPrefs.GetInt("carSelected",1)==1){
				trucks[0].SetActive(true);
				trucks[3].SetActive(false);
			}
			else if(PlayerPrefs.GetInt("carSelected",1)==4){
				trucks[0].SetActive(false);
				trucks[3].SetActive(true);
			}
		}
		else if(LevelNum==5 ){
			Car.SetActive(true);
			selectedCar = Car;
			carCollection.GetComponent<StartGame>().cars[0] = selectedCar;
			carUI.GetComponent<CarUI>().SelectedCar = selectedCar.GetComponent<AxisCarController>();
			truckCam.gameObject.SetActive(true);
			playerControls.SetActive(false);
			
		}
		else if(LevelNum==6 ||LevelNum <=7 ){
			Container.SetActive(true);
			jointTruck.SetActive(true);
			carLoaderContainer.SetActive(true);
			selectedCar = jointTruck;
			carCollection.GetComponent<StartGame>().cars[0] = selectedCar;
			carUI.GetComponent<CarUI>().SelectedCar = selectedCar.GetComponent<AxisCarController>();
			truckCam.gameObject.SetActive(true);
			playerControls.SetActive(false);
			// Joint-truck levels read carSelected with default 2: 2 shows trucks[1], 3 shows
			// trucks[2] and 5 shows trucks[4]. For example, index 2 in CarSelection is saved as 3
			// and shows trucks[2].
			if(PlayerPrefs.GetInt("carSelected",2)==2){
				trucks[1].SetActive(true);
				trucks[2].SetActive(false); 
				trucks[4].SetActive(false);
			}
			else if(PlayerPrefs.GetInt("carSelected",2)==3){
				trucks[1].SetActive(false);
				trucks[2].SetActive(true);
				trucks[4].SetActive(false);

			}
			else if(PlayerPrefs.GetInt("carSelected",2)==5){
				trucks[1].SetActive(false);
				trucks[2].SetActive(false);
				trucks[4].SetActive(true);
				
			}
		}
		else if(LevelNum==8 ){
			Car.SetActive(true);
			selectedCar = Car;
			carCollection.GetComponent<StartGame>().cars[0] = selectedCar;
			carUI.GetComponent<CarUI>().SelectedCar = selectedCar.GetComponent<AxisCarController>();
			truckCam.gameObject.SetActive(true);
			playerControls.SetActive(false);
			
		}
		else if(LevelNum>=9 && LevelNum<=11){
			Container.SetActive(true);
			jointTruck.SetActive(true);
			oilContainer.SetActive(true);
			selectedCar = jointTruck;
			carCollection.GetComponent<StartGame>().cars[0] = selectedCar;
			carUI.GetComponent<CarUI>().SelectedCar = selectedCar.GetComponent<AxisCarController>();
			truckCam.gameObject.SetActive(true);
			playerControls.SetActive(false);
			if(PlayerPrefs.GetInt("carSelected",2)==2){
				trucks[1].SetActive(true);
				trucks[2].SetActive(false); 
				trucks[4].SetActive(false);
			}
			else if(PlayerPrefs.GetInt("carSelected",2)==3){
				trucks[1].SetActive(false);
				trucks[2].SetActive(true);
				trucks[4].SetActive(false);
				
			}
			else if(PlayerPrefs.GetInt("carSelected",2)==5){
				trucks[1].SetActive(false);
				trucks[2].SetActive(false);
				trucks[4].SetActive(true);
				
			}
		}
		else if(LevelNum==12 ){
			Car.SetActive(true);
			selectedCar = Car;
			carCollection.GetComponent<StartGame>().cars[0] = selectedCar;
			carUI.GetComponent<CarUI>().SelectedCar = selectedCar.GetComponent<AxisCarController>();
			truckCam.gameObject.SetActive(true);
			playerControls.SetActive(false);
			TruckStartPoint();
			
		}
		else if(LevelNum==13 ||LevelNum == 14){
			print (LevelNum);
			pickUpTruck.SetActive(true);
			selectedCar = pickUpTruck;
			carCollection.GetComponent<StartGame>().cars[0] = selectedCar;
			carUI.GetComponent<CarUI>().SelectedCar = selectedCar.GetComponent<AxisCarController>();
			truckCam.gameObject.SetActive(true);
			playerControls.SetActive(false);
			if(LevelNum==13){
				playerEnter.SetActive(false);
			}
			if(LevelNum==14){
				boxes[2].SetActive(true);
				boxes[3].SetActive(true);
				parkBtn.SetActive(true);
			}
			TruckStartPoint();
			if(PlayerPrefs.GetInt("carSelected",1)==1){
				trucks[0].SetActive(true);
				trucks[3].SetActive(false);
			}
			else if(PlayerPrefs.GetInt("carSelected",1)==4){
				trucks[0].SetActive(false);
				trucks[3].SetActive(true);
			}
		}
		else if(LevelNum==15 ){
			Car.SetActive(true);
			selectedCar = Car;
			carCollection.GetComponent<StartGame>().cars[0] = selectedCar;
			carUI.GetComponent<CarUI>().SelectedCar = selectedCar.GetComponent<AxisCarController>();
			truckCam.gameObject.SetActive(true);
			playerControls.SetActive(false);
		}
		else if(LevelNum == 16){
			print (LevelNum);
			Container.SetActive(true);
			jointTruck.SetActive(true);
			animalContainer.SetActive(true);
			selectedCar = jointTruck;
			carCollection.GetComponent<StartGame>().cars[0] = selectedCar;
			carUI.GetComponent<CarUI>().SelectedCar = selectedCar.GetComponent<AxisCarController>();
			truckCam.gameObject.SetActive(true);
			playerControls.SetActive(false);
			if(PlayerPrefs.GetInt("carSelected",2)==2){
				trucks[1].SetActive(true);
				trucks[2].SetActive(false); 
				trucks[4].SetActive(false);
			}
			else if(PlayerPrefs.GetInt("carSelected",2)==3){
				trucks[1].SetActive(false);
				trucks[2].SetActive(true);
				trucks[4].SetActive(false);
				
			}
			else if(PlayerPrefs.GetInt("carSelected",2)==5){
				trucks[1].SetActive(false);
				trucks[2].SetActive(false);
				trucks[4].SetActive(true);
				
			}
		}
		
	}
	void Start () {
		if(LevelNum==1 || LevelNum==3){
				truckCam.gameObject.SetActive(false);
		}
		
		
		// levels needs an entry for each level number used. Its child 0 is the vehicle start and
		// its child 1 the player start.
		levels[LevelNum-1].gameObject.SetActive(true);
		setObjectives();
	}
	void setObjectives(){
		// Numbers outside 1 to 16 leave ObjText unchanged.
		switch (LevelNum) {
		case 1:
						ObjText.text = "Go to Garage, get into truck, drive to warehouse and place boxes on truck";
						break;
				case 2:
						ObjText.text = "Drive to market and deliver all boxes without dropping them";
						break;
		case 3:
			ObjText.text = "Go to Garage, get into truck, drive to warehouse and place boxes on truck";
			break;
		case 4:
			ObjText.text = "Drive to market and deliver all boxes without dropping them";
			break;
		case 5:
			ObjText.text = "Drive car to showroom";
			break;
		case 6:
			ObjText.text = "Drive truck with car in it to parking area";
			break;
		case 7:
			ObjText.text = "Drive car loader truck to parking area";
			break;
		case 8:
			ObjText.text = "Drive to oil refiner factory";
			break;
		case 9:
			ObjText.text = "Drive oil truck to parking area";
			break;
		case 10:
			ObjText.text = "Drive oil truck back to oil refiner fill it oil";
			break;
		case 11:
			ObjText.text = "Drive oil truck to parking area in the city";
			break;
		case 12:
			ObjText.text = "Drive to garage";
			break;
		case 13:
			ObjText.text = "Drive truck to store room and place boxes in the truck";
		    break;
		case 14:
			ObjText.text = "Drive truck back to ware house place more boxes and deliver boxes at two different markets";
			break;
		case 15:
			ObjText.text = "Drive to zoo";
			break;
		case 16:
			ObjText.text = "Drive animals to another zoo";
			break;
		default:
		    break;
		}
	}
	void PlayerStartPoint(){
		// Read in Awake, before Start activates this level object. GetChild works on inactive
		// objects.
		playerStart = levels [LevelNum - 1].transform.GetChild (1).gameObject;
		player.transform.position = playerStart.transform.position;
		player.transform.rotation = playerStart.transform.rotation;
	}
	void TruckStartPoint(){
		// selectedCar must be assigned before this call, which is why each branch sets it first.
		truckStart = levels [LevelNum - 1].transform.GetChild (0).gameObject;
		selectedCar.transform.position = truckStart.transform.position;
		selectedCar.transform.rotation = truckStart.transform.rotation;
	}
}
