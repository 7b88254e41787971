/*
 * Burns a fuse along a chain of sacks numbered by NodePos, using state shared through static
 * fields of InGame_Script. While MeshDynamite is 1, the sack whose NodePos equals
 * MeshDynamiteValue spawns a flame at its left edge. It slides the flame right at 0.5 units per
 * second. When the flame has travelled half the collider width, the sack destroys itself and
 * decrements MeshDynamiteValue, which hands the fuse to the next sack. When the value reaches 0,
 * the first sack to see it sets MeshDynamite to 2, so only one sack explodes. That sack spawns the
 * explosion particles, destroys itself and calls startExplosion.
 */
using UnityEngine;
// класс мешочков с толовой
public class InGameMesh : MonoBehaviour {
	public int NodePos;
	private int MeshOk;
	private int MeshValue;
	private float StartMesh;
	private Vector3 MeshPos;
	private GameObject particle;
	// Use this for initialization
	void Start () {	
		StartMesh = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// проверка на взрыв перед собой - взорвать
		if (InGame_Script.MeshDynamite == 1 && InGame_Script.MeshDynamiteValue == 0) 
		{
			InGame_Script.MeshDynamite = 2;
			Debug.Log ("Node="+this.NodePos);
			// создаем частицы в позиции мешочка
			var LBoxPos = this.transform.position;
			GameObject explosion = (GameObject)Instantiate(InGame_Script.ParticleExplosion, LBoxPos, Quaternion.identity);
			explosion.SetActive(true);
			// уничтожение мешочка
			Destroy (this.gameObject);
			// запускаем взрыв
			InGame_Script.startExplosion (1500f,LBoxPos,0.2f);
		}
		
		// если не начали взрыв и нашли
		if (StartMesh == 0 && InGame_Script.MeshDynamite == 1 && InGame_Script.MeshDynamiteValue == this.NodePos) 
		{
			MeshOk = InGame_Script.MeshDynamite;
			MeshValue = InGame_Script.MeshDynamiteValue;
			MeshPos = InGame_Script.MeshDynamitePosition;
			// A tiny positive value marks the fuse as lit, so this spawn branch never repeats. The
			// movement branch below takes over in this same frame.
			StartMesh = 0.0000001f;
			
			BoxCollider2D box = GetComponent<BoxCollider2D>();
			// The flame starts at the left edge: with x = 4 and a width of 2, it starts at 3.
			float xfix = this.transform.position.x - box.size.x /2;
			float yfix = this.transform.position.y;
			
			particle = (GameObject)Instantiate(InGame_Script.ParticleFlames, new Vector3(xfix, yfix, 0f), Quaternion.identity);
			particle.SetActive(true);		
		}
		
		// если запущен то ищем
		if (StartMesh > 0 && InGame_Script.MeshDynamite == 1 && InGame_Script.MeshDynamiteValue == this.NodePos) 
		{
			

			// если проходит по пути
			BoxCollider2D box = GetComponent<BoxCollider2D>();
			float xfix = this.transform.position.x + StartMesh - box.size.x /2;
			float yfix = this.transform.position.y;
			particle.transform.position = new Vector3(xfix, yfix, 0f);
			
			
			// прибавляем шаг.
			StartMesh = StartMesh + 0.5f * Time.deltaTime;
						
			// если перешли - уничтожим первый мешочек
			if (StartMesh >= box.size.x /2)
			{
				Debug.Log (InGame_Script.MeshDynamiteValue);
				InGame_Script.MeshDynamiteValue = InGame_Script.MeshDynamiteValue -1;
				Destroy(particle);
				Destroy (this.gameObject);
			} 
			
		}
	}
}
