/*
 * Holds the single Player and changes its coin and ticket balances.
 */
using UnityEngine;

public class PlayerManager
{
    public static PlayerManager Instance;

    public Player player = new Player();

    public PlayerManager()
    {
        Instance = this;
    }

    public void AddCoins(int num)
    {
        player.Coins += num;
    }

    public bool GetCoins(int num)
    {
        // Spending the whole balance is allowed: with 10 coins, num 10 leaves 0 and returns true,
        // while num 11 returns false and changes nothing. A negative num passes the check and
        // raises the balance.
        if(num <= player.Coins)
        { 
            player.Coins -= num;
            return true;
        }
        else
        {
            return false;
        }
    }

    public void AddTickets(int num)
    {
        player.Tickets += num;
    }

    public bool GetTickets(int num)
    { 
        // Tickets follow the same rule: no change and false when the balance is short.
        if (num <= player.Tickets)
        {
            player.Tickets -= num;
            return true;
        }
        else
        {
            return false;
        }
    }
}
