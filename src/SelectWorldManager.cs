using UnityEngine;

public class SelectWorldManager : MonoBehaviour {

	public bool m_bIsMoving;

	private Vector3 m_vLastPosition;

	void Start()
	{
		m_vLastPosition = this.transform.position;
	}
	// The group is moving while its position differs from the last frame's.
	void Update()
	{
		m_bIsMoving = this.transform.position != m_vLastPosition;
		m_vLastPosition = this.transform.position;
	}
}
