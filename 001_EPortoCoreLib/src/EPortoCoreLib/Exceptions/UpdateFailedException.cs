/*
 * Exception with an optional message and an optional inner exception that keeps the original
 * cause. UpdateNotificationDialog's update handler catches it and logs it.
 */
using System;

namespace EPortoCoreLib.Exceptions
{
   public  class UpdateFailedException : Exception
    {
       public UpdateFailedException()
       {
       }

       public UpdateFailedException(string msg)
           :base(msg)
       {
       }

       public UpdateFailedException(string msg, Exception innerEx)
           :base (msg,innerEx)
       {
       }
    }
}
