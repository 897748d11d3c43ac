/*
 * Each frame, ranks every unfinished car by counting the others ahead of it; finished cars keep
 * their last rank. Another car counts as ahead when it has finished, is on a higher lap, or on the
 * same lap has a higher targetIndex. It also counts when it shares the target and has a smaller
 * targetDistance. Equal positions give equal ranks.
 */
using UnityEngine;

public class CarRankCalculator : MonoBehaviour
{
    public JCar[] cars;
	
    private GameHUD gameHUD;

    void Start()
    {
        this.gameHUD = (GameHUD)FindObjectOfType(typeof(GameHUD));
    }



    void Update()
    {		
		for (int i = 0; i < cars.Length; i++)
		{
			JCar car1 = cars[i];
			
			if (car1.lapsFinished) 
			{
				continue;
			}
			int rank = 1;
			for(int j = 0; j < cars.Length; j++)
			{
				if (i == j)
				{	
					continue;
				}
				
				JCar car2 = cars[j];
				if (car2.lapsFinished)
                {
                    rank++;
                }
				else if(car2.lapIndex > car1.lapIndex)
                {
                    rank++;
                }
				else if(car2.lapIndex == car1.lapIndex)
				{			    
					if(car2.targetIndex > car1.targetIndex)
					{
                        rank++;
                    }
					else if(car2.targetIndex == car1.targetIndex)
					{						
						// On the same lap and target, a car 5 from the target is ahead of one 8
						// away, so the latter's rank goes up by one.
						if(car2.targetDistance < car1.targetDistance)
						{							
							rank++;
						}
					}
				}
				
			}
			car1.rank = rank;
		}
	}

    
}
