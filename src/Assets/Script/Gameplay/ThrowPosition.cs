/*
 * Marks where a user throws from and holds that user's throw mesh as a child. Initialize registers
 * it with the shared gameplay references, and Start creates the mesh for its userType.
 * ChangeThrowMesh swaps in another mesh by name at the same spot.
 */
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class ThrowPosition : MonoBehaviour 
	{
		public enum UserType
		{
			User_1,
			User_2
		}

		public UserType userType;

		public GameObject throwMeshObject { get; set; }

		void OnEnable()
		{
		}

		public void Initialize ()
		{
			ClassReferencesGamePlayModel.instance.throwPositionScript = this;
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.throwPosition = this.gameObject;

			// Only the first user's position becomes the active throw position; the second user's
			// object is registered but not set.
			if( ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 )
			{
				ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.SetThrowPosition( gameObject );
			}
		}

		// Use this for initialization
		void Start () 
		{
			GenerateThrowMesh();
		}

		public void ChangeThrowMesh (string throwMeshName) 
		{
			// The old mesh is destroyed before the new one is made so only one child mesh stays
			// under this position.
			Destroy(throwMeshObject);

			throwMeshObject = ObjectGenerator.GenerateObject(throwMeshName);
			throwMeshObject.transform.parent = transform;
			throwMeshObject.transform.localPosition = Vector3.zero;
		}

		void GenerateThrowMesh ()
		{
			Debug.Log("GenerateThrowMesh");

			string objectName = "";
			// The two branches differ only in the resource name. Each mesh sits at this object's
			// origin with no extra rotation and half scale, and any other userType creates
			// nothing.
			if( userType == UserType.User_1 )
			{
				objectName = "ThrowMesh/Throw Mesh User 1";
				throwMeshObject = ObjectGenerator.GenerateObject( objectName );
				throwMeshObject.transform.parent = transform;
				throwMeshObject.transform.localPosition = Vector3.zero;
				throwMeshObject.transform.localRotation = Quaternion.identity;
				throwMeshObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			}
			else if( userType == UserType.User_2 )
			{
				objectName = "ThrowMesh/Throw Mesh User 2";
				throwMeshObject = ObjectGenerator.GenerateObject( objectName );
				throwMeshObject.transform.parent = transform;
				throwMeshObject.transform.localPosition = Vector3.zero;
				throwMeshObject.transform.localRotation = Quaternion.identity;
				throwMeshObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			}
		}
	}

}
