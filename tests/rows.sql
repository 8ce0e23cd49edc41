INSERT INTO Employee VALUES (1,'Ann','Lee',2),(2,'Bob','Ray',NULL);
