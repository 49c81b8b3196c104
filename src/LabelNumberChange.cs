/*
 * Animates a UILabel's number from one value to another over a duration after a delay. Each frame
 * it writes the rounded-up interpolated value, and at the end it writes the exact target; an
 * inactive object gets the target immediately.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LabelNumberChange : MonoBehaviour
{
	public long from;
	public long to;
	public float duration;
	public float preDly;
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	public void startChange(long from, long to, float duration, float preDly = 0)
	{
		this.from = from;
		this.to = to;
		this.duration = duration;
		this.preDly = preDly;
		
		if(from == to)
		{
			return;
		}
		
		if(gameObject.activeInHierarchy)
		{
			// Stopping earlier coroutines lets a new call replace a count that is still in
			// progress.
			StopAllCoroutines();
			StartCoroutine(changeTask());
		}
		else
		{
			GetComponent<UILabel>().text = to.ToString();
		}
	}
	
	public void startChange(long to, float duration, float preDly = 0)
	{
		// The start value is parsed from the label's current text as a 32-bit integer.
		long from = System.Convert.ToInt32(GetComponent<UILabel>().text);
		startChange(from, to, duration, preDly);
	}
	
	private IEnumerator changeTask()
	{
		float eclapsed = 0f;
		
		yield return new WaitForSeconds(preDly);
		
		while(eclapsed < duration)
		{
			eclapsed += Time.deltaTime;
			
			float percent = eclapsed / duration;
			if(percent >= 1f)
			{
				percent = 1;
			}
			
			float val = Mathf.Lerp(from, to, percent);
			// Rounding up and then clamping keeps the shown value between from and to: 10 to 20 at
			// 25% gives 12.5, shown as 13.
			long displayVal = Mathf.CeilToInt(val);
			
			//range control
			if(from < to)
			{
				if(displayVal > to)
				{
					displayVal = to;
				}
				if(displayVal < from)
				{
					displayVal = from;
				}
			}
			else
			if(from > to)
			{
				if(displayVal > from)
				{
					displayVal = from;
				}
				
				if(displayVal < to)
				{
					displayVal = to;
				}
			}
			
			GetComponent<UILabel>().text = displayVal.ToString();
			
			yield return 0;
		}
		
		GetComponent<UILabel>().text = to.ToString();
	}
}
