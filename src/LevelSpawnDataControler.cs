/*
 * Callers pass the quotas on every call, and the instance keeps only the running counts, which
 * start at zero. Each pick increments exactly one counter. GetRandomTypeInTwo and
 * GetRandomTypeInThree on the same instance share the first two counters.
 */
using UnityEngine;
/// <summary>
/// Hands out enemy types for a level so no type exceeds its quota. numType1, numType2 and numType3
/// count the picks of each type.
/// </summary>
public class LevelSpawnDataControler {

    public int numLevel;
    public int numEnemyInLevel;
    private int numType1, numType2, numType3;

    public LevelSpawnDataControler(int numLevel, int numEnemyInLevel)
    {
        this.numLevel = numLevel;
        this.numEnemyInLevel = numEnemyInLevel;
        numType1 = 0;
        numType2 = 0;
        numType3 = 0;
    }
    /// <summary>
    /// n is the total and n1 the quota for type1, leaving n - n1 for type2. When neither quota is
    /// full, type1 comes up 40% of the time. With n 10 and n1 4, every call after four type1 picks
    /// returns type2. Once both quotas are full, the first check wins and type2 is returned.
    /// </summary>
    public int GetRandomTypeInTwo(int type1, int type2, int n, int n1)
    {
        if (numType1 >= n1)
        {
            ++numType2;
            return type2;
        }
        if (numType2 >= (n - n1))
        {
            ++numType1;
            return type1;
        }
        if (Random.value < 0.4f)
        {
            ++numType1;
            return type1;
        }
        else
        {
            ++numType2;
            return type2;
        }
    }
    public int GetRandomTypeInThree(int type1, int type2, int type3, int n, int n1, int n2)
    {
        // n3 is the remainder of the total; for example, n 10, n1 3 and n2 3 give n3 4. A negative
        // n3 counts type3 as full from the start.
        int n3 = n - n1 - n2;
        int result;
        float r = Random.value;
        // A full type1 narrows the choice to type2 and type3. If type2 is also full, type3 is
        // returned even past its own quota.
        if (numType1 >= n1)
        {
            if (numType2 >= n2)
            {
                ++numType3;
                return type3;
            }
            if (numType3 >= n3)
            {
                ++numType2;
                return type2;
            }
            result = GetRandomInTwoNumber(type2, type3);
            if (result == type2)
            {
                ++numType2;
            }
            else
            {
                ++numType3;
            }
            return result;
        }
        if (numType2 >= n2)
        {
            if (numType3 >= n3)
            {
                ++numType1;
                return type1;
            }
            result = GetRandomInTwoNumber(type1, type3);
            if (result == type1)
            {
                ++numType1;
            }
            else
            {
                ++numType3;
            }
            return result;
        }
        if (numType3 >= n3)
        {
            if (numType1 >= n1)
            {
                ++numType2;
                return type2;
            }
            result = GetRandomInTwoNumber(type1, type2);
            if (result == type1)
            {
                ++numType1;
            }
            else
            {
                ++numType2;
            }
            return result;
        }
		// With no quota reached, the odds are 30% type1, 30% type2 and 40% type3.
		if (r < 0.3f) {
			++numType1; 
			return type1;
		}
		if (r < 0.6f) {
			++numType2;
			return type2;		
		}
		++numType3; 
		return type3;	
    }
    /// <summary>
    /// Returns type1 when the roll exceeds 0.4, giving about 60% first and 40% second. This is the
    /// reverse weighting of GetRandomTypeInTwo.
    /// </summary>
    public int GetRandomInTwoNumber(int type1, int type2)
    {
        if (Random.value > 0.4f)
            return type1;
        return type2;
    }
}
