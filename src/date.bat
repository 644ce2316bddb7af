@date /t
